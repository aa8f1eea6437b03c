using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace EltaVik.SigmaDrawerStyle.Converter
{
    /// <summary>
    /// A text drop-down whose list a subclass gives in GetStandardValues; typing stays allowed.
    /// </summary>
    public class BaseDropDownConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
    }

    /// <summary>
    /// A bool shown and chosen as 是 / 否.
    /// </summary>
    public class YesNoConverter : BooleanConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is bool yes)
            {
                return yes ? "是" : "否";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text && (text == "是" || text == "否"))
            {
                return text == "是";
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// A double shown with at most 15 significant digits and no trailing zeros.
    /// </summary>
    public class DoubleTrimConverter : DoubleConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is double number)
            {
                return number.ToString("G15", culture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Expands an object into its properties.
    /// </summary>
    public class BaseExpandableConverter : ExpandableObjectConverter
    {
    }

    /// <summary>
    /// Shows a list as the count of its items.
    /// </summary>
    public class BaseCollectionConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ICollection collection)
            {
                return $"共{collection.Count}项";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
