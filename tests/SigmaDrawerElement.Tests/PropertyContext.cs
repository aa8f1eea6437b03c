using System.ComponentModel;

/// <summary>
/// What the PropertyGrid hands a property's converter: the object and the property's descriptor.
/// </summary>
internal sealed class PropertyContext : ITypeDescriptorContext
{
    public PropertyContext(object instance, string name)
    {
        Instance = instance;
        PropertyDescriptor = TypeDescriptor.GetProperties(instance)[name];
    }

    public IContainer Container => null;

    public object Instance { get; }

    public PropertyDescriptor PropertyDescriptor { get; }

    public string Text => PropertyDescriptor.Converter.ConvertToString(this, PropertyDescriptor.GetValue(Instance));

    /// <summary>
    /// Sets the property from the text typed or chosen in the grid.
    /// </summary>
    public void Choose(string text)
    {
        PropertyDescriptor.SetValue(Instance, PropertyDescriptor.Converter.ConvertFromString(this, text));
    }

    public object GetService(Type serviceType) => null;

    public void OnComponentChanged()
    {
    }

    public bool OnComponentChanging() => true;
}
