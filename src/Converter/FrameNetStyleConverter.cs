/*
 * Gives EnumConverter<GridingStyle> the text for which frame sides carry marks: all sides, or one
 * of four pairs of adjacent sides.
 */
using EltaVik.SigmaDrawerStyle.Converter;
using System;

using System.ComponentModel;
using System.Drawing.Design;



using System.Collections.Generic;

namespace SigmaDrawerElement.Converter
{
    public class FrameNetStyleConverter : EnumConverter<GridingStyle>
    {
        protected override Dictionary<GridingStyle, string> CreateMaps()
        {
            // Each pair is the OR of two side bits; for example, markLeftTop 0x3 is markLeft 0x1 |
            // markTop 0x2. Single sides and the show flags get no text.
            return new Dictionary<GridingStyle, string>
            {
                { GridingStyle.markAllSide, "所有边" },
                { GridingStyle.markLeftTop, "左边+上边" },
                { GridingStyle.markTopRight, "上边+右边" },
                { GridingStyle.markRightBottom, "右边+下边" },
                { GridingStyle.markBottomLeft, "下边+左边" },
            };
        }
    }
}
