/*
 * Offers a fixed list of unit strings as the standard values of a BaseDropDownConverter. The list
 * holds a blank, kilometre and metre names, and the same units in parentheses with a leading
 * space.
 */
using EltaVik.SigmaDrawerStyle.Converter;
using System;

using System.ComponentModel;
using System.Drawing.Design;




namespace SigmaDrawerElement.Converter
{
    public class ProportionUnitConverter : BaseDropDownConverter
    {
        /// <summary>
        /// Built once and shared by all instances; GetStandardValues returns this same collection
        /// whatever context it is given.
        /// </summary>
        static readonly TypeConverter.StandardValuesCollection? Values = new TypeConverter.StandardValuesCollection(new object[] {
                " ",
                "公里",
                "千米",
                "米",
                "km",
                "m",
                " (公里)",
                " (千米)",
                " (米)",
                " (km)",
                " (m)",
            });

        public override TypeConverter.StandardValuesCollection? GetStandardValues(ITypeDescriptorContext? context)
        {
            return Values;
        }
    }
}
