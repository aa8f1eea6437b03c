/*
 * Wraps every property of an object in a proxy whose category, display name and description a
 * derived descriptor can replace. Reading, writing and resetting values still go to the original
 * property. A derived class overrides the TryGet hooks. Each proxy calls its owning descriptor's
 * hook whenever its text is read, and falls back to the attribute-based text when the hook returns
 * false. Both GetProperties overloads pass the base result through GetProxyCollection.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace SigmaDrawerElement.Descriptor
{
    public class BaseTypeDescriptor : CustomTypeDescriptor
    {
        public BaseTypeDescriptor(ICustomTypeDescriptor descriptor) : base(descriptor)
        {

        }

        /// <summary>
        /// The three hooks return false here, so without an override every proxy shows its original
        /// text. An override can look up the original text through ppd.BaseCategory,
        /// BaseDisplayName or BaseDescription.
        /// </summary>
        protected virtual bool TryGetDisplayName(ProxyPropertyDescriptor ppd, out string value)
        {
            value = "";
            return false;
        }

        protected virtual bool TryGetCategory(ProxyPropertyDescriptor ppd, out string value)
        {
            value = "";
            return false;
        }

        protected virtual bool TryGetDescription(ProxyPropertyDescriptor ppd, out string value)
        {
            value = "";
            return false;
        }

        /// <summary>
        /// Returns a new collection in the same order as props and leaves props itself unchanged;
        /// an empty input gives an empty result.
        /// </summary>
        private PropertyDescriptorCollection GetProxyCollection(PropertyDescriptorCollection props)
        {
            PropertyDescriptorCollection propsCollection = new PropertyDescriptorCollection(null);

            foreach (PropertyDescriptor item in props)
            {
                // A descriptor that is already a proxy keeps its own owning BaseTypeDescriptor, so
                // its hooks are not switched to this one.
                if (item is ProxyPropertyDescriptor) //避免嵌套
                {
                    propsCollection.Add(item);
                }
                else
                {
                    ProxyPropertyDescriptor pd = new ProxyPropertyDescriptor(item, this);
                    propsCollection.Add(pd);
                }

            }
            return propsCollection;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            var listProp = base.GetProperties();
            // A null from the base is returned as null, not as an empty collection.
            if (listProp == null)
            {
                return null;//无需对basedescriptor做出改变
            }
            return GetProxyCollection(listProp);
        }
        /// <summary>
        /// The base first filters the properties by the given attributes, and only that filtered
        /// result is wrapped.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var listProp = base.GetProperties(attributes);
            if (listProp == null)
            {
                return null;//无需对basedescriptor做出改变
            }
            return GetProxyCollection(listProp);
        }


        /// <summary>
        /// 代理的Descriptor
        /// </summary>
        public class ProxyPropertyDescriptor : PropertyDescriptor
        {
            private PropertyDescriptor _proxy;
            private BaseTypeDescriptor _typeDescriptor;

            /// <summary>
            /// Copies the wrapped property's name and attributes into the base, so base.Category,
            /// DisplayName and Description are read from those copied attributes.
            /// </summary>
            public ProxyPropertyDescriptor(PropertyDescriptor proxy, BaseTypeDescriptor typeDescriptor)
                : base(proxy.Name, proxy.Attributes.OfType<Attribute>().ToArray())
            {
                this._proxy = proxy;
                this._typeDescriptor = typeDescriptor;
            }

            /// <summary>
            /// These give the hooks the attribute-based text. Reading the overridden Category,
            /// DisplayName or Description inside a hook would call the hook again.
            /// </summary>
            public string BaseCategory
            {
                get
                {
                    return base.Category;
                }
            }

            public string BaseDisplayName
            {
                get
                {
                    return base.DisplayName;
                }
            }

            public string BaseDescription
            {
                get
                {
                    return base.Description;
                }
            }

            /// <summary>
            /// The hook is asked on every read, not cached. For example, DrawerArcDescriptor turns
            /// the category 基本信息 into its own group name here.
            /// </summary>
            public override string Category
            {
                get
                {
                    string s;
                    if (_typeDescriptor.TryGetCategory(this, out s))
                        return s;
                    return base.Category;
                }
            }

            public override string DisplayName
            {
                get
                {
                    string s;
                    if (_typeDescriptor.TryGetDisplayName(this, out s))
                        return s;
                    return base.DisplayName;
                }
            }

            public override string Description
            {
                get
                {
                    string s;
                    if (_typeDescriptor.TryGetDescription(this, out s))
                        return s;
                    return base.Description;
                }
            }
            /// <summary>
            /// The type, read-only state and every value operation are delegated to the wrapped
            /// property, so the proxy changes only the displayed text.
            /// </summary>
            public override Type ComponentType
            {
                get
                {
                    return _proxy.ComponentType;
                }
            }

            public override bool IsReadOnly
            {
                get
                {
                    return _proxy.IsReadOnly;
                }
            }

            public override Type PropertyType
            {
                get
                {
                    return _proxy.PropertyType;
                }
            }

            public override bool CanResetValue(object component)
            {
                return _proxy.CanResetValue(component);
            }

            public override object GetValue(object component)
            {
                return _proxy.GetValue(component);
            }

            public override void ResetValue(object component)
            {
                _proxy.ResetValue(component);
            }

            public override void SetValue(object component, object value)
            {
                _proxy.SetValue(component, value);
            }

            public override bool ShouldSerializeValue(object component)
            {
                return _proxy.ShouldSerializeValue(component );
            }
        }
    }
}
