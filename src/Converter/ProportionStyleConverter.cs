/*
 * Gives EnumConverter<ProportionStyle> the text for its three looks: ordinary, modern and popular.
 */
using EltaVik.SigmaDrawerStyle.Converter;
using System;

using System.ComponentModel;
using System.Drawing.Design;



using System.Collections.Generic;

namespace SigmaDrawerElement.Converter
{
    public class ProportionStyleConverter : EnumConverter<ProportionStyle>
    {
        protected override Dictionary<ProportionStyle, string> CreateMaps()
        {
            // styleAll has no entry; its value 0x7000 combines the three listed bits.
            return new Dictionary<ProportionStyle, string>
            {
                {ProportionStyle.styleSimple, "普通式" },
                {ProportionStyle.styleContemporaneity, "现代式" },
                {ProportionStyle.stylePopular, "流行式" },


            };
        }
    }
}
