using System.Xml;
using System.Xml.Serialization;

namespace EltaVik.SigmaDrawerStyle
{
    /// <summary>
    /// How a curve is drawn: the HowToViewCurve element.
    /// </summary>
    public class DrawerCurveStyle
    {
        [XmlElement("Property")]
        public List<CurveProperty> Properties { get; set; } = new List<CurveProperty>();
    }

    public class CurveProperty
    {
        [XmlAttribute]
        public string TypeName { get; set; }

        [XmlElement("Base")]
        public ViewBase Base { get; set; }
    }

    public class ViewBase
    {
        [XmlAttribute("Color")]
        public int ColorRef { get; set; }

        [XmlAttribute]
        public double Width { get; set; }

        [XmlAttribute]
        public int Style { get; set; }
    }

    /// <summary>
    /// How a point is drawn: the HowToViewPoint element, kept as the file holds it.
    /// </summary>
    public class DrawerPointStyle
    {
        [XmlAnyAttribute]
        public XmlAttribute[] Attributes { get; set; }

        [XmlAnyElement]
        public XmlElement[] Elements { get; set; }
    }
}
