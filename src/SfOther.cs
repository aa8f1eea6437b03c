/*
 * Surface options saved as XML attributes: refinement count, Win32 transparent color and flag
 * bits.
 */
using System.Xml.Serialization;

namespace SigmaDrawerElement;
public class SfOther
{
    [XmlAttribute]
    public int Times { get; set; }

    [XmlAttribute]
    public int Alpha { get; set; }

    [XmlAttribute]
    public int Style { get; set; } = 0x11001;
}
