/*
 * Converts drawing elements between XML text and DrawerElementProperty objects with XmlSerializer,
 * for one element or a whole DrawerData list. Serialize writes the element without namespaces or
 * declaration, then appends an empty HowToViewCurve or HowToViewPoint tag before the final closing
 * Element tag. Both deserialize methods strip that empty tag again when a filled one is present.
 * After reading, a polyline with no curve style but with a color, a width or a display type gets a
 * curve style built from those values.
 */
using EltaVik;
using EltaVik.SigmaDrawerElement;
using EltaVik.SigmaDrawerStyle;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using EltaVikDrawLib;

namespace SigmaDrawerElement
{
    /// <summary>
    /// 绘图元素
    /// 泛型提取序列化，反序列化
    /// </summary>
    public class DrawerElementHelp
    {
        /// <summary>
        /// xml格式转化为DrawerElementProperty
        /// </summary>
        /// <param name="data">xml数据</param>
        public static DrawerElementProperty Deserialize(string data)
        {
            // The empty placeholder is removed only when an opening tag of the same name appears
            // after position 0, leaving the filled style element to be read; the curve check wins
            // when both exist. A null string throws here, outside the try.
            if (data.IndexOf("<HowToViewCurve>") > 0)
            {
                data = data.Replace("<HowToViewCurve />", "");
            }
            else if (data.IndexOf("<HowToViewPoint>") > 0)
            {
                data = data.Replace("<HowToViewPoint />", "");
            }

            DrawerElementProperty outData = null;
            using (System.IO.StringReader reader = new System.IO.StringReader(data))
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(DrawerElementProperty));
                    outData = xmlSerializer.Deserialize(reader) as DrawerElementProperty;

                    // The style is built only if a color, a width above 1e-10, or a display type
                    // is present; a width of 1e-11 with no color and no type leaves CurveStyle
                    // null.
                    if (outData.ElementType == DrawElementType.Pline && outData.CurveStyle == null)
                    {
                        var pline = outData.Element as DrawerPline;
                        if (outData.ColorRef != 0 || pline.Width > 1e-10 || !string.IsNullOrEmpty(pline.DisplayType))
                        {
                            CurveProperty property = new CurveProperty();
                            property.TypeName = "原始";
                            ViewBase basedata = new ViewBase();
                            basedata.ColorRef = outData.ColorRef;
                            basedata.Width = pline.Width;
                            basedata.Style = (int)Constants.ParseLineType(pline.DisplayType);
                            // Bit 16 (0x10000) is ORed onto the parsed line type, leaving its
                            // lower bits as parsed.
                            basedata.Style |= 0x0001 << 16;
                            property.Base = basedata;
                            outData.CurveStyle = new DrawerCurveStyle();
                            outData.CurveStyle.Properties.Add(property);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is printed to the console; if it happens during reading, null is
                    // returned, while a failure in the upgrade step returns the object already
                    // read.
                    System.Console.WriteLine(ex.Message);
                }
            }

            return outData;
        }

        /// <summary>
        /// xml格式转化为DrawerElementProperty集合
        /// </summary>
        /// <param name="data">xml数据</param>
        public List<DrawerElementProperty> DeserializeList(string data)
        {
            if (data.IndexOf("<HowToViewCurve>") > 0)
            {
                data = data.Replace("<HowToViewCurve />", "");
            }
            else if (data.IndexOf("<HowToViewPoint>") > 0)
            {
                data = data.Replace("<HowToViewPoint />", "");
            }
            // Plain text replacement of every occurrence of the word Element, in tags and in any
            // attribute or text containing it, done before the whole text is parsed as DrawerData.
            data = data.Replace("Element", "DrawerElementProperty");
            DrawerData outData = null;
            using (System.IO.StringReader reader = new System.IO.StringReader(data))
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(DrawerData));
                    outData = xmlSerializer.Deserialize(reader) as DrawerData;

                    // Each item gets the same polyline curve-style upgrade as in Deserialize.
                    foreach (var item in outData)
                    {
                        if (item.ElementType == DrawElementType.Pline && item.CurveStyle == null)
                        {
                            var pline = item.Element as DrawerPline;
                            if (item.ColorRef != 0 || pline.Width > 1e-10 || !string.IsNullOrEmpty(pline.DisplayType))
                            {
                                CurveProperty property = new CurveProperty();
                                property.TypeName = "原始";
                                ViewBase basedata = new ViewBase();
                                basedata.ColorRef = item.ColorRef;
                                basedata.Width = pline.Width;
                                basedata.Style = (int)Constants.ParseLineType(pline.DisplayType);
                                basedata.Style |= 0x0001 << 16;
                                property.Base = basedata;
                                item.CurveStyle = new DrawerCurveStyle();
                                item.CurveStyle.Properties.Add(property);
                            }
                        }
                    }
                }
                catch (InvalidOperationException ex)
                {
                    // Only InvalidOperationException, which XmlSerializer uses to wrap parse
                    // errors, is caught and gives null with its inner message printed; other
                    // exceptions, such as a NullReferenceException when the serializer returns
                    // null, propagate.
                    System.Console.WriteLine(ex.InnerException?.Message);
                }
            }

            return outData;
        }

        /// <summary>
        /// 序列化为xml格式
        /// </summary>
        /// <param name="element">绘图模型</param>
        public static string Serialize(DrawerElementProperty element)
        {
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Indent = true;
            setting.IndentChars = "    ";
            setting.NewLineChars = "\r\n";
            // Encoding.Default is used both for writing and for decoding the bytes back below, so
            // the two must stay the same. Where it is UTF-8 its byte order mark is dropped after
            // decoding, so that the text loads back.
            setting.Encoding = Encoding.Default;
            setting.OmitXmlDeclaration = true;
            // The writer is disposed before the stream is read, which flushes all output into
            // memoryStream.
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(); using (XmlWriter writer = XmlWriter.Create(memoryStream, setting))
            {
                XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
                // Mapping an empty prefix to the empty namespace keeps the serializer from adding
                // xmlns:xsi and xmlns:xsd attributes to the root.
                xsn.Add(string.Empty, string.Empty);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(DrawerElementProperty));
                xmlSerializer.Serialize(writer, element, xsn);
            }
            string info = Encoding.Default.GetString(memoryStream.ToArray()).TrimStart('\uFEFF');
            if (element.CurveStyle != null)
            {
                // LastIndexOf finds the root's closing tag, since all nested content comes before
                // it, and the placeholder goes just ahead of it. Only one placeholder is added,
                // the curve one taking priority.
                int pos = info.LastIndexOf("</Element>");
                info = info.Insert(pos, "<HowToViewCurve />" + Environment.NewLine);
            }
            else if (element.PointStyle != null)
            {
                int pos = info.LastIndexOf("</Element>");
                info = info.Insert(pos, "<HowToViewPoint />" + Environment.NewLine);
            }
            return info;
        }
    }
}
