/*
 * Models one drawing layer as the Layer XML element: a name, a visibility value, optional curve
 * and point styles, and a list of drawing elements whose runtime type picks each child's element
 * name. ToXml runs the XmlSerializer into indented text with no declaration and no namespace
 * declarations. It then inserts an empty style marker element before the closing tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using EltaVik;
using EltaVik.SigmaDrawerStyle;

namespace SigmaDrawerElement
{
    [XmlRoot("Layer")]
    [XmlType("Layer")]
    public class DrawerLayer
    {
        [XmlElement("HowToViewCurve")]
        public DrawerCurveStyle CurveStyle { get; set; }

        [XmlElement("HowToViewPoint")]
        public DrawerPointStyle PointStyle { get; set; }

        /// <summary>
        /// Returns the layer as an XML fragment. After serialization, an empty HowToViewCurve
        /// element is inserted just before the last closing Layer tag when CurveStyle is set.
        /// PointStyle is looked at only when CurveStyle is null, so at most one marker is added.
        /// </summary>
        public string ToXml()
        {
            var xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Indent = true;
            xmlWriterSettings.IndentChars = "    ";
            xmlWriterSettings.NewLineChars = "\r\n";
            xmlWriterSettings.Encoding = Encoding.Default;
            xmlWriterSettings.OmitXmlDeclaration = true;
            var sb = new StringBuilder();
            using (StringWriter sw = new StringWriter(sb))
            using (XmlWriter xtw = XmlWriter.Create(sw, xmlWriterSettings))
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the serializer from adding
                // the xsi and xsd namespace declarations to the root element.
                ns.Add(string.Empty, string.Empty);
                var serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(xtw, this, ns);
            }
            // The using blocks have closed by this point, which flushes the XmlWriter, so the
            // builder holds the whole document only from here on.
            string result = sb.ToString();
            if (CurveStyle != null)
            {
                int lastIndex = result.LastIndexOf("</Layer>");
                result = result.Insert(lastIndex, "<HowToViewCurve />" + Environment.NewLine);
            }
            else if(PointStyle != null)
            {
                int lastIndex = result.LastIndexOf("</Layer>");
                result = result.Insert(lastIndex, "<HowToViewPoint />" + Environment.NewLine);
            }
            return result;
        }

        [XmlAttribute]
        public string Name { get; set; } = "";

        /// <summary>
        /// A new layer starts with Visibility 1 and an empty name.
        /// </summary>
        [XmlAttribute]
        public int Visibility { get; set; } = 1;
        
        /// <summary>
        /// XmlIgnore takes effect here, so ElementVisibility and ElementColor are neither written
        /// nor read, despite their element names.
        /// </summary>
        [XmlIgnore]
        [XmlElement("Visibility")]
        public LayerElementVisibility ElementVisibility { get; set; } = new LayerElementVisibility();

        [XmlIgnore]
        [XmlElement("Color")]
        public LayerElementColor ElementColor { get; set; } = new LayerElementColor();

        /// <summary>
        /// Each item is written under the name mapped to its runtime type; for example, a
        /// DrawerPline becomes a Pline element. On reading, the element name selects the type to
        /// create. The serializer rejects an item whose type is not listed here.
        /// </summary>
        [XmlElement("Point", typeof(DrawerPoint))]
        [XmlElement("TwoPoint", typeof(DrawerPointTwoName))]
        [XmlElement("CrossPoint", typeof(DrawerPointCrossName))]
        [XmlElement("Pline", typeof(DrawerPline))]
        [XmlElement("Surface", typeof(DrawerSurface))]
        [XmlElement("Text", typeof(DrawerText))]
        [XmlElement("Ellipse", typeof(DrawerEllipse))]
        [XmlElement("Arc", typeof(DrawerArc))]
        [XmlElement("Proportion", typeof(DrawerProportion))]
        [XmlElement("Frame", typeof(DrawerFrame))]
        [XmlElement("FGrid", typeof(DrawerFrameGrid))]
        [XmlElement("FNetting", typeof(DrawerFrameNet))]
        [XmlElement("Xyz", typeof(DrawerXyz))]
        public List<ElementBase> Elements { get; set; } = new List<ElementBase>();
    }

    public class LayerElementVisibility
    {
        [XmlAttribute("Value")]
        public int Visibility { get; set; } = 1;
    }

    public class LayerElementColor
    {
        [XmlAttribute("Value")]
        public int ElementColor { get; set; }
    }
}
