/*
 * Holds a list of well type names with their colors and exposes each entry as a property of the
 * list itself. Anything reading the list's properties through TypeDescriptor therefore sees one
 * property per item. WellTypeColorItem is the per-row payload. WellTypeColorCollection implements
 * ICustomTypeDescriptor: it forwards the class-level queries to TypeDescriptor and rebuilds its
 * property set from its current items on every call.
 */
using EltaVik.SigmaDrawerStyle.TypeControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace SigmaDrawerElement
{
    /// <summary>
    /// A name and color pair; ReadOnly(false) on Type leaves the name editable.
    /// </summary>
    [Serializable]
    public class WellTypeColorItem
        {
            #region 属性
            [DisplayName("类别名称")]
            [ReadOnly(false)]
            public string Type { get; set; }

            [DisplayName("颜色")]
            public Color Value { get; set; }



            #endregion

            public WellTypeColorItem(string type, Color value)
            {
                this.Type = type;
                this.Value = value;
            }

            /// <summary>
            /// With this constructor Type stays null and Value is default(Color), that is,
            /// Color.Empty.
            /// </summary>
            public WellTypeColorItem()
            {
            }




        }

        /// <summary>
        /// As a BindingList it raises list change events when items are added or removed. Because
        /// GetProperties rebuilds its result on each call, the property set follows those changes.
        /// </summary>
        [Serializable]
        public class WellTypeColorCollection : BindingList<WellTypeColorItem>, ICustomTypeDescriptor
        {
            #region ICustomTypeDescriptor 接口实现
            /// <summary>
            /// Each forwarding call passes true for noCustomTypeDesc, so TypeDescriptor skips this
            /// ICustomTypeDescriptor implementation instead of calling back into it.
            /// </summary>
            public string GetClassName()
            {
                return TypeDescriptor.GetClassName(this, true);
            }

            public AttributeCollection GetAttributes()
            {
                return TypeDescriptor.GetAttributes(this, true);
            }

            public string GetComponentName()
            {
                return TypeDescriptor.GetComponentName(this, true);
            }
            public TypeConverter GetConverter()
            {
                return TypeDescriptor.GetConverter(this, true);
            }
            public EventDescriptor GetDefaultEvent()
            {
                return TypeDescriptor.GetDefaultEvent(this, true);
            }
            public PropertyDescriptor GetDefaultProperty()
            {
                return TypeDescriptor.GetDefaultProperty(this, true);
            }
            public object GetEditor(Type editorBaseType)
            {
                return TypeDescriptor.GetEditor(this, editorBaseType, true);
            }
            public EventDescriptorCollection GetEvents(Attribute[] attributes)
            {
                return TypeDescriptor.GetEvents(this, attributes, true);
            }
            public EventDescriptorCollection GetEvents()
            {
                return TypeDescriptor.GetEvents(this, true);
            }
            /// <summary>
            /// 与系列集合关联的所有者对象。该实现返回当前实例。
            /// </summary>
            public object GetPropertyOwner(PropertyDescriptor pd)
            {
                return this;
            }
            /// <summary>
            /// The attribute filter is ignored; this returns the same per-item set as the
            /// parameterless overload.
            /// </summary>
            public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return this.GetProperties();
            }
            /// <summary>
            /// 此类均对象级TypeDescriptor信息，而不是类级TypeDescriptor信息。
            /// </summary>
            public PropertyDescriptorCollection GetProperties()
            {//为集合中的每个项目创建一个自定义的 PropertyDescriptor 并返回
                // Built fresh on each call, so each index matches the item's position at that
                // moment; an empty list yields an empty collection.
                PropertyDescriptorCollection propertyDescriptors = new PropertyDescriptorCollection(null);
                for (int i = 0; i < this.Count; i++)
                {
                    // Each descriptor is given the collection and the item's index, not the item
                    // itself.
                    WellTypeColorCollectionPropertyDescriptor pd = new WellTypeColorCollectionPropertyDescriptor(this, i);//也就是将一个集合中的属性转化为Descriptor
                    propertyDescriptors.Add(pd);
                }
                return propertyDescriptors;
            }

            #endregion
        }
}
