using EltaVik;
using SigmaDrawerElement;
using System.ComponentModel;
using System.Drawing.Design;

namespace EltaVik.SigmaDrawerStyle.TypeControl
{
    /// <summary>
    /// One row of a WellTypeColorCollection in the grid: named by the item's Type, its value the
    /// item's colour, read and written through the collection at the given index.
    /// </summary>
    public class WellTypeColorCollectionPropertyDescriptor : PropertyDescriptor
    {
        private readonly WellTypeColorCollection collection;
        private readonly int index;

        public WellTypeColorCollectionPropertyDescriptor(WellTypeColorCollection collection, int index)
            : base(collection[index].Type, new Attribute[] { new EditorAttribute(typeof(PropertyEditorColor), typeof(UITypeEditor)) })
        {
            this.collection = collection;
            this.index = index;
        }

        public override Type ComponentType => collection.GetType();

        public override bool IsReadOnly => false;

        public override Type PropertyType => typeof(Color);

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return collection[index].Value;
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            collection[index].Value = (Color)value;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }
}
