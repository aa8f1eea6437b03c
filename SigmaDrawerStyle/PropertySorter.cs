using System.ComponentModel;

namespace SigmaDrawerStyle
{
    /// <summary>
    /// The place of a property in the grid; lower numbers come first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        public PropertyOrderAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; }
    }

    /// <summary>
    /// Gives an object's properties ordered by their PropertyOrder, those without one after them in
    /// their own order, and expands nested objects.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            var properties = TypeDescriptor.GetProperties(value, attributes);
            var names = properties.Cast<PropertyDescriptor>()
                .OrderBy(p => (p.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute)?.Order ?? int.MaxValue)
                .Select(p => p.Name)
                .ToArray();
            return properties.Sort(names);
        }
    }
}
