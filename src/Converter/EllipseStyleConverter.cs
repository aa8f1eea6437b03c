/*
 * Gives EnumConverter<EllipseStyle> the display text for where an ellipse's line width sits: the
 * inner side, the centre or the outer side.
 */
using EltaVik.SigmaDrawerStyle.Converter;
using System;

using System.ComponentModel;
using System.Drawing.Design;



using System.Collections.Generic;

namespace SigmaDrawerElement.Converter
{
    public class EllipseStyleConverter : EnumConverter<EllipseStyle>
    {
        protected override Dictionary<EllipseStyle, string> CreateMaps()
        {
            // ELLIPSE_WIDTH_ALL has no text here; its value 0x7 combines all three listed flags.
            return new Dictionary<EllipseStyle, string>
            {
                {EllipseStyle.ELLIPSE_WIDTH_INNER, "内侧" },
                {EllipseStyle.ELLIPSE_WIDTH_CENTER, "中心" },
                {EllipseStyle.ELLIPSE_WIDTH_OUTTER, "外侧" },
            };
        }




    }
}
