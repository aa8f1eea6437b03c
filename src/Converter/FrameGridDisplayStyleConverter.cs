/*
 * Maps each GridDisplayStyle to display text for EnumConverter: the grid is drawn as lines, as
 * crossing points, or not at all.
 */
using EltaVik.SigmaDrawerStyle.Converter;
using System;

using System.ComponentModel;
using System.Drawing.Design;



using System.Collections.Generic;

namespace SigmaDrawerElement.Converter
{
    public class FrameGridDisplayStyleConverter : EnumConverter<GridDisplayStyle>
    {
        protected override Dictionary<GridDisplayStyle, string> CreateMaps()
        {
            // All three members of GridDisplayStyle have an entry, so every value of the enum gets
            // text.
            return new Dictionary<GridDisplayStyle, string>
            {
                { GridDisplayStyle.showLine, "线" },
                { GridDisplayStyle.showCrossPoint, "交叉点" },
                { GridDisplayStyle.showNull, "空" },

            };
        }
    }
}
