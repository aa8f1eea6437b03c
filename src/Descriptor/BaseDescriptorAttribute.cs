using System;
using System.ComponentModel;

namespace SigmaDrawerElement.Descriptor
{
    /// <summary>
    /// 描述信息修改基类
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public abstract class BaseDescriptorAttribute : Attribute
    {
        /// <summary>
        /// Registers a provider for t at attribute construction; the check skips registering when
        /// the current provider is already of descriptorType.
        /// </summary>
        protected BaseDescriptorAttribute(Type t, Type descriptorType)
        {
            //添加提供类
            if (TypeDescriptor.GetProvider(t).GetType() != descriptorType)
            {
                // The new provider wraps whatever provider t had, so earlier registrations still
                // supply the underlying descriptor.
                TypeDescriptor.AddProvider(new BaseTypeDescriptionProvider(t, descriptorType), t);
            }
        }

        public class BaseTypeDescriptionProvider : TypeDescriptionProvider
        {
            private Type _descriptorType;
            public BaseTypeDescriptionProvider(Type objectType, Type descriptorType)
                : base(TypeDescriptor.GetProvider(objectType))
            {
                _descriptorType = descriptorType;
            }

            /// <summary>
            /// descriptorType must have a public constructor taking one ICustomTypeDescriptor, or
            /// Activator throws here.
            /// </summary>
            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                var old = base.GetTypeDescriptor(objectType, instance);
                return (ICustomTypeDescriptor)Activator.CreateInstance(_descriptorType, old);
            }
        }
    }
}
