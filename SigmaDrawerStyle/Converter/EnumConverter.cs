/*
 * Maps numeric codes to display names for a property-grid drop-down and back. A subclass gives the
 * map in CreateMaps, which runs once on first use and is then cached, and the list, both
 * conversions and every lookup read that one map. A value handed back to the grid passes through
 * ToPropertyType, which takes the edited property's type from the context, or T when there is no
 * context.
 */
using System.ComponentModel;
using System.Globalization;

namespace EltaVik.SigmaDrawerStyle.Converter
{
    /// <summary>
    /// A drop-down of the names that CreateMaps gives, each shown once. A value is shown by its
    /// name, or by its number where the map lacks it; a chosen name comes back as a value of the
    /// property's own type, so the converter serves enum and int properties alike.
    /// </summary>
    public abstract class EnumConverter<T> : TypeConverter where T : struct
    {
        private Dictionary<T, string> maps;

        protected abstract Dictionary<T, string> CreateMaps();

        private Dictionary<T, string> Maps => maps ??= CreateMaps();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Grouping by name keeps the first key met for each name, so a name listed twice is
            // offered once: a map with 640 and 704 under one name offers 640.
            return new StandardValuesCollection(Maps.GroupBy(p => p.Value).Select(g => ToPropertyType(context, g.First().Key)).ToArray());
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                foreach (var pair in Maps)
                {
                    if (pair.Value == text)
                    {
                        return ToPropertyType(context, pair.Key);
                    }
                }
                // Text that matches no name is read as a number, so "704" still gives 704; text
                // that is neither makes long.Parse throw.
                return ToPropertyType(context, long.Parse(text, culture));
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                // Convert.ToInt64 reads enum and int values alike, so the keys and the value are
                // compared as numbers whatever the property's type.
                long number = Convert.ToInt64(value);
                foreach (var pair in Maps)
                {
                    if (Convert.ToInt64(pair.Key) == number)
                    {
                        return pair.Value;
                    }
                }
                return number.ToString(culture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        private static object ToPropertyType(ITypeDescriptorContext context, object value)
        {
            Type type = context?.PropertyDescriptor?.PropertyType ?? typeof(T);
            // Enum.ToObject accepts numbers that have no named member; for a non-enum type
            // Convert.ChangeType throws OverflowException when the long does not fit, as for an
            // int property.
            return type.IsEnum ? Enum.ToObject(type, Convert.ToInt64(value)) : Convert.ChangeType(value, type);
        }
    }
}
