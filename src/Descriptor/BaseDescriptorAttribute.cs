using System;
using System.Collections.Concurrent;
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
        /// The types a provider was registered for, each with its descriptor type.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Type> registered = new ConcurrentDictionary<Type, Type>();

        /// <summary>
        /// Registers a provider for t at attribute construction; the check skips registering when
        /// one was already registered for t, as the attribute is constructed each time the
        /// attributes of the class are read.
        /// </summary>
        protected BaseDescriptorAttribute(Type t, Type descriptorType)
        {
            //添加提供类
            if (registered.TryAdd(t, descriptorType))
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
