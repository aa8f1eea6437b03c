/*
 * Supplies EnumConverter<ArcStyle> with display text for each arc drawing mode: arc (弧), chord (弦)
 * and pie (饼).
 */
using EltaVik.SigmaDrawerStyle.Converter;
using System;

using System.ComponentModel;
using System.Drawing.Design;



using System.Collections.Generic;

namespace SigmaDrawerElement.Converter
{
    public class ArcStyleConverter : EnumConverter<ArcStyle>
    {
        protected override Dictionary<ArcStyle, string> CreateMaps()
        {
            // DrawTypeAll has no entry here; its value 0x38 is the OR of the three listed flags.
            return new Dictionary<ArcStyle, string>
            {
                { ArcStyle.DrawTypeArc, "弧" },
                { ArcStyle.DrawTypeChord, "弦" },
                { ArcStyle.DrawTypePie, "饼" },
            };
        }
    }
}
