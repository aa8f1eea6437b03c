/*
 * Models the root Element tag of one drawing item: a single ElementBase chosen by its child tag
 * name, the Color, Layer, Visibility and Type attributes, and optional curve or point display
 * styles. Color is held as text, and ColorRef reads and writes it as an integer. Whenever either
 * the color text or the element is assigned, SyncColorToElement pushes the parsed color into a
 * DrawerFrameNet element. Because both setters trigger it, the push happens whichever of the two
 * the serializer sets last.
 */
using EltaVik.SigmaDrawerElement;
using EltaVik.SigmaDrawerStyle;
using EltaVikDrawLib;
using System.Xml.Serialization;

namespace SigmaDrawerElement
{
    /// <summary>
    /// 图形元素
    /// </summary>
    [XmlRoot("Element")]
    public class DrawerElementProperty
    {
        /// <summary>
        /// 颜色(字符串序列化)
        /// </summary>
        private string _colorRgb;
        /// <summary>
        /// An integer written through ColorRef arrives here as decimal text and re-runs the sync.
        /// </summary>
        [XmlAttribute("Color")]
        public string ColorRgb
        {
            get => _colorRgb;
            set
            {
                _colorRgb = value;
                SyncColorToElement();
            }
        }
        /// <summary>
        /// 图形元素
        /// </summary>
        [XmlElement("Point", typeof(DrawerPoint))]
        [XmlElement("Xyz", typeof(DrawerXyz))]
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
        [XmlElement("Donut", typeof(DrawerDonut))]
        [XmlElement("Circle", typeof(DrawerCircle))]
        [XmlElement("Section", typeof(DrawerSeismicSection))]
        [XmlElement("WellGroup", typeof(DrawerWellGroup))]
        [XmlElement("Block", typeof(DrawerGroup))]
        public ElementBase Element
        {
            // Each XmlElement tag above maps to one ElementBase type, used both when reading and
            // when writing.
            get => _element;
            set
            {
                _element = value;
                SyncColorToElement();
            }
        }

        private ElementBase _element;

        /// <summary>
        /// Does nothing until both an element and a non-empty color exist, or when the text is not
        /// an integer; only a DrawerFrameNet receives the value, through XmlColorProxy, and every
        /// other element type is left untouched.
        /// </summary>
        private void SyncColorToElement()
        {
            if (_element == null || string.IsNullOrEmpty(_colorRgb)) return;
            if (int.TryParse(_colorRgb, out int colorInt))
            {
                if (_element is DrawerFrameNet frameNet)
                    frameNet.XmlColorProxy = colorInt;
            }
        }

        /// <summary>
        /// 图形类型
        /// </summary>
        [XmlIgnore]
        public DrawElementType ElementType
        {
            get
            {
                // Reports None when there is no element; setting the type with no element is
                // ignored.
                return Element == null ? DrawElementType.None : Element.ElementType;
            }
            set
            {
                if (Element != null)
                {
                    Element.ElementType = value;
                }
            }
        }

        /// <summary>
        /// 颜色: the Color attribute as a number; text that is no integer reads as 0.
        /// </summary>
        [XmlIgnore]
        public int ColorRef
        {
            get => int.TryParse(ColorRgb, out int color) ? color : 0;
            set => ColorRgb = value.ToString();
        }

        /// <summary>
        /// 图层Id
        /// </summary>
        [XmlAttribute("Layer")]
        public string Layer { get; set; }

        /// <summary>
        /// 是否可见
        /// </summary>
        [XmlAttribute("Visibility")]
        public string Visibility { get; set; }

        /// <summary>
        /// 属性类型
        /// </summary>
        [XmlAttribute("Type")]
        public string TypeName { get; set; }

        /// <summary>
        /// 线性绘制方式
        /// </summary>
        [XmlElement("HowToViewCurve")]
        public DrawerCurveStyle CurveStyle { get; set; }

        /// <summary>
        /// 点型绘制方式
        /// </summary>
        [XmlElement("HowToViewPoint")]
        public DrawerPointStyle PointStyle { get; set; }
    }
}
