/*
 * Labels three GridTextStyle values for EnumConverter with generic names, style 1 to style 3,
 * rather than descriptive ones.
 */
using EltaVik.SigmaDrawerStyle.Converter;
using System;

using System.ComponentModel;
using System.Drawing.Design;



using System.Collections.Generic;

namespace SigmaDrawerElement.Converter
{
    public class FrameGridStyleConverter : EnumConverter<GridTextStyle>
    {
        protected override Dictionary<GridTextStyle, string> CreateMaps()
        {
            // textGeography2, textMathHor and textAll are not mapped, so they get no text.
            return new Dictionary<GridTextStyle, string>
            {
                { GridTextStyle.textGeography, "样式1" },
                { GridTextStyle.textMath, "样式2" },
                { GridTextStyle.textGeography1, "样式3" },
            };
        }
    }
}
