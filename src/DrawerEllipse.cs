/*
 * Describes an ellipse element for the property grid and XML. Its geometry sits in a
 * CircleCoordinate, persisted only as one text node giving the center and a second point.
 * EllipsOther carries the curve width and a style bit field, and ColorRef holds the Win32 color.
 * The visible properties forward to these parts, WidthStyle editing just the width-position bits
 * of the style, and PropertyOrder values read through PropertySorter set the grid order.
 */
using EltaVik.SigmaDrawerStyle;
using EltaVik.SigmaDrawerStyle.Converter;
using EltaVikDrawLib;
using SigmaDrawerElement.Converter;
using SigmaDrawerElement.Descriptor;
using SigmaDrawerStyle;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Xml.Serialization;

namespace SigmaDrawerElement
{
    /// <summary>
    /// 椭圆
    /// </summary>
    [DrawerEllipseInfo]
    [TypeConverter(typeof(PropertySorter))]
    public class DrawerEllipse : ElementBase
    {
        [XmlElement("Coordinate")]
        [Browsable(false)]
        [TypeConverter(typeof(BaseExpandableConverter))]
        public CircleCoordinate Coordinate { get; set; } = new CircleCoordinate();

        [XmlElement("Other")]
        [Browsable(false)]
        [TypeConverter(typeof(BaseExpandableConverter))]
        public EllipsOther Other { get; set; } = new EllipsOther();
        /// <summary>
        /// 颜色属性
        /// </summary>
        [XmlAttribute("Color")]
        [Browsable(false)]
        public int ColorRef;    // sort 4
        /// <summary>
        /// 构造函数
        /// </summary>
        public DrawerEllipse()
            : base()
        {
            ElementType = DrawElementType.Ellipse;
        }
        /// <summary>
        /// 颜色属性
        /// </summary>
        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("颜色")]
        [PropertyOrder(4)]
        public Color LineColor
        {
            get { return ColorTranslator.FromWin32(ColorRef); }
            set { ColorRef = ColorTranslator.ToWin32(value); }
        }
        /// <summary>
        /// 圆心坐标
        /// </summary>
        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("圆心坐标")]
        [PropertyOrder(0)]
        [TypeConverter(typeof(PropertyPointConvert))]
        public PropertyPoint CenterPoint
        {
            get { return Coordinate.CenterPoint; }
            set { Coordinate.CenterPoint = value; }
        }
        /// <summary>
        /// 圆形大小
        /// </summary>
        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("半径")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(PropertyRadiusConvert))]
        public PropertyRadius RadiusSize
        {
            get { return Coordinate.RadiusSize; }
            set { Coordinate.RadiusSize = value; }
        }

        #region 富文本显示和编辑

        /// <summary>
        /// 曲线宽度
        /// </summary>
        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("曲线宽度")]
        [PropertyOrder(2)]
        public double Width
        {
            get { return Other.Width; }
            set { Other.Width = value; }
        }

        /// <summary>
        /// 宽度定位
        /// </summary>
        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("宽度定位")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(EllipseStyleConverter))]
        public int WidthStyle
        {
            // Only bits inside the ELLIPSE_WIDTH_ALL mask are read, so other flags stored in Style
            // do not show here.
            get { return Other.Style & (int)EllipseStyle.ELLIPSE_WIDTH_ALL; }
            set
            {
                // The mask bits are cleared first so the old choice cannot mix with the new one;
                // the value is then ORed in unmasked, so any bit it carries outside the mask is
                // set too, and the rest of Style is kept.
                Other.Style &= ~(int)EllipseStyle.ELLIPSE_WIDTH_ALL;
                Other.Style |= value;
            }
        }
        #endregion
    }

    public class EllipsOther
    {
        [XmlAttribute]
        public double Width { get; set; } = 1.0;

        [XmlAttribute]
        public int Style { get; set; } = 1;
    }

    public class CircleCoordinate
    {
        /// <summary>
        /// Neither value is serialized directly; both travel through Text.
        /// </summary>
        [XmlIgnore]
        public PropertyPoint CenterPoint { get; set; } = new PropertyPoint();

        [XmlIgnore]
        public PropertyRadius RadiusSize { get; set; } = new PropertyRadius();

        /// <summary>
        /// The XML text is "cx,cy px,py", where the second point is the center plus the radius.
        /// Example: center 5,5 with radius 2,3 is written as "5,5 7,8". Numbers are written and
        /// read with a decimal point, whatever the current culture.
        /// </summary>
        [XmlText]
        [Browsable(false)]
        public string Text
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0},{1} {2},{3}", this.CenterPoint.X, this.CenterPoint.Y, this.CenterPoint.X + this.RadiusSize.X, this.CenterPoint.Y + this.RadiusSize.Y);
            }
            set
            {
                // Comma, space and tab all separate numbers and empty pieces are dropped, so "5, 5
                // 7,8" also yields four parts. Any other count leaves the current center and
                // radius unchanged, and a piece that is not a number throws FormatException.
                string[] arr = value.Split(new string[] { ",", " ", "	" }, StringSplitOptions.RemoveEmptyEntries);
                if (arr.Length == 4)
                {
                    this.CenterPoint = new PropertyPoint(Convert.ToDouble(arr[0], CultureInfo.InvariantCulture), Convert.ToDouble(arr[1], CultureInfo.InvariantCulture));
                    double x2 = Convert.ToDouble(arr[2], CultureInfo.InvariantCulture);
                    double y2 = Convert.ToDouble(arr[3], CultureInfo.InvariantCulture);
                    // The radius is the offset from the center, so a second point left of or below
                    // it gives a negative component, e.g. center 5,5 and point 3,8 give radius
                    // -2,3.
                    this.RadiusSize = new PropertyRadius(x2 - this.CenterPoint.X, y2 - this.CenterPoint.Y);
                }
            }
        }
    }
}
