/*
 * Type converters for the property grid. PropertyPartsConvert is told a target type and the names
 * of its numeric parts. It shows a value by reading those parts through TypeDescriptor. It builds
 * a new value from typed text or from edited parts by calling the target's constructor that has as
 * many parameters as there are parts. Its subclasses only name the type and the parts.
 * LocationPropertyConvert passes the label text through unchanged, and
 * WellTypeColorCollectionConverter shows a value by the display names of its properties.
 */
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using EltaVik.SigmaDrawerStyle.Converter;

namespace EltaVik.SigmaDrawerStyle
{
    /// <summary>
    /// Shows a value of a few numbers as "a, b", parses that text back, expands the value into
    /// its parts and builds it anew from them, so that an edited part reaches the property's
    /// setter.
    /// </summary>
    public abstract class PropertyPartsConvert : ExpandableObjectConverter
    {
        private readonly Type type;
        /// <summary>
        /// Part names in the order of the target constructor's parameters; ConvertTo reads the
        /// parts by these names and CreateInstance looks them up by the same names.
        /// </summary>
        private readonly string[] parts;

        protected PropertyPartsConvert(Type type, params string[] parts)
        {
            this.type = type;
            this.parts = parts;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Typed text is parsed with the grid's culture: "3, 4" gives 3 and 4, and so a new
            // PropertyPoint(3, 4).
            return value is string text ? Create(DrawerNumbers.Parse(text, culture)) : base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                var properties = TypeDescriptor.GetProperties(value);
                // Every part name must be a property of the value, or the lookup gives null; a
                // SizeF of 2 by 3 shows as "2, 3".
                return string.Join(", ", parts.Select(p => Convert.ToString(properties[p].GetValue(value), culture)));
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            return Create(parts.Select(p => Convert.ToDouble(propertyValues[p])).ToArray());
        }

        private object Create(double[] numbers)
        {
            if (numbers.Length != parts.Length)
            {
                // Text with another count, such as "1, 2, 3" for two parts, is refused here.
                throw new FormatException($"需要{parts.Length}个数值");
            }
            // The first public constructor with that many parameters is used, so the parts must be
            // listed in its parameter order; a type without such a constructor makes First throw.
            var constructor = type.GetConstructors().First(c => c.GetParameters().Length == parts.Length);
            // Each double is converted to its parameter's type, for example to float for SizeF.
            var arguments = constructor.GetParameters().Select((p, i) => Convert.ChangeType(numbers[i], p.ParameterType)).ToArray();
            return constructor.Invoke(arguments);
        }
    }

    public class PropertyPointConvert : PropertyPartsConvert
    {
        public PropertyPointConvert() : base(typeof(PropertyPoint), "X", "Y")
        {
        }
    }

    public class PropertyRadiusConvert : PropertyPartsConvert
    {
        public PropertyRadiusConvert() : base(typeof(PropertyRadius), "X", "Y")
        {
        }
    }

    /// <summary>
    /// A SizeF shown and parsed as "w, h".
    /// </summary>
    public class PropertySizeConvert : PropertyPartsConvert
    {
        public PropertySizeConvert() : base(typeof(SizeF), "Width", "Height")
        {
        }
    }

    /// <summary>
    /// A ValueRange shown and parsed as "min, max".
    /// </summary>
    public class PropertyRangeConvert : PropertyPartsConvert
    {
        public PropertyRangeConvert() : base(typeof(ValueRange), "Zmin", "Zmax")
        {
        }
    }

    public class PropertyDoubleConverter : DoubleTrimConverter
    {
    }

    public class PropertyColorIndicatorConvert : ColorConverter
    {
    }

    public class FontPropertyConvert : FontConverter
    {
    }

    /// <summary>
    /// A quadrant label shown and typed as its text.
    /// </summary>
    public class LocationPropertyConvert : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Any text is taken as the label as it stands, empty text included.
            return value is string text ? new LocationProperty { Text = text } : base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is LocationProperty location)
            {
                return location.Text;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Shows the well types of the list and expands it into the rows that the list describes.
    /// </summary>
    public class WellTypeColorCollectionConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                // Joins with commas the display names of the properties that the value's type
                // descriptor reports.
                return string.Join(", ", TypeDescriptor.GetProperties(value).Cast<PropertyDescriptor>().Select(p => p.DisplayName));
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
