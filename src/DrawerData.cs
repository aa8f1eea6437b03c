using System.Xml.Serialization;

namespace SigmaDrawerElement
{
    /// <summary>
    /// A list of elements as DrawerElementHelp.DeserializeList reads it: a Data root whose
    /// Element items it renames to DrawerElementProperty before reading.
    /// </summary>
    [XmlRoot("Data")]
    public class DrawerData : List<DrawerElementProperty>
    {
    }
}
