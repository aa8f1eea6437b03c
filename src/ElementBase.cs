/*
 * Provides the shared base for drawing elements: a serialized name, a layer kept out of XML and an
 * element kind that each subclass constructor sets. CopyTo copies those three values into another
 * element.
 */
using EltaVik.SigmaDrawerStyle;
using EltaVikDrawLib;
using SigmaDrawerStyle;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace SigmaDrawerElement;

[TypeConverter(typeof(PropertySorter))]
[XmlRoot("Element")]
public class ElementBase
{
    private List<string> categorys = new() { "基础属性", "其他", "杂项" };

    [Browsable(false)]
    [XmlIgnore]
    public DrawElementType ElementType { get; set; }

    [XmlAttribute("Name")]
    [Category("基础属性")]
    [DisplayName("名称")]
    [PropertyOrder(0)]
    public virtual string Name { get; set; }

    [Category("其他")]
    [DisplayName("图层")]
    [ReadOnly(true)]
    [PropertyOrder(100)]
    [XmlIgnore]
    public string Layer { get;  set; }

    /// <summary>
    /// Returns empty text unless a subclass overrides it.
    /// </summary>
    public virtual string ToDfdString()
    {
        return string.Empty;
    }

    public void CopyTo(ElementBase other)
    {
        if (other == null)
        {
            other = new ElementBase();
        }

        other.Name = Name;
        other.Layer = Layer;
        other.ElementType = ElementType;
    }
}
