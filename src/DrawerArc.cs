/*
 * Keeps an arc's saved data in the Coordinate and Other children and in the Color attribute. It
 * shows that data in the grid through XmlIgnore properties that read and write those children, so
 * an edit in the grid changes what is saved. PropertySorter lists those properties in their
 * PropertyOrder. The arc type lives in a few bits of Other.Style, which ArcStyle edits without
 * touching the other bits.
 */
using EltaVik.SigmaDrawerStyle;
using EltaVikDrawLib;
using SigmaDrawerElement.Converter;
using SigmaDrawerElement.Descriptor;
using SigmaDrawerStyle;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SigmaDrawerElement
{
    /// <summary>
    /// 弧、弦、饼: the part of a circle between a start and an end angle, drawn as an arc, a chord
    /// or a pie as the ArcStyle bits of Other.Style say.
    /// </summary>
    [DrawerArcInfo]
    [TypeConverter(typeof(PropertySorter))]
    public class DrawerArc : ElementBase
    {
        /// <summary>
        /// Hidden from the grid; CenterPoint and RadiusSize show its parts.
        /// </summary>
        [XmlElement("Coordinate")]
        [Browsable(false)]
        public CircleCoordinate Coordinate { get; set; } = new CircleCoordinate();

        [XmlElement("Other")]
        [Browsable(false)]
        public ArcOther Other { get; set; } = new ArcOther();

        /// <summary>
        /// A Win32 colour integer; LineColor shows it as a Color.
        /// </summary>
        [XmlAttribute("Color")]
        [Browsable(false)]
        public int ColorRef;

        public DrawerArc()
        {
            // Set in the constructor, so a new arc reports the Arc type.
            ElementType = DrawElementType.Arc;
        }

        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("圆心坐标")]
        [PropertyOrder(0)]
        public PropertyPoint CenterPoint
        {
            // Hands out the stored object itself; after an edit the grid passes a newly built
            // point to the setter, which replaces it.
            get { return Coordinate.CenterPoint; }
            set { Coordinate.CenterPoint = value; }
        }

        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("半径")]
        [PropertyOrder(1)]
        public PropertyRadius RadiusSize
        {
            get { return Coordinate.RadiusSize; }
            set { Coordinate.RadiusSize = value; }
        }

        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("起始角度")]
        [PropertyOrder(2)]
        public double StartAngle
        {
            get { return Other.StartAngle; }
            set { Other.StartAngle = value; }
        }

        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("终止角度")]
        [PropertyOrder(3)]
        public double EndAngle
        {
            get { return Other.EndAngle; }
            set { Other.EndAngle = value; }
        }

        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("曲线宽度")]
        [PropertyOrder(4)]
        public double Width
        {
            get { return Other.Width; }
            set { Other.Width = value; }
        }

        /// <summary>
        /// Arc, chord or pie: the bits 0x38 of Style.
        /// </summary>
        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("类型")]
        [PropertyOrder(5)]
        [TypeConverter(typeof(ArcStyleConverter))]
        public int ArcStyle
        {
            get { return Other.Style & (int)SigmaDrawerElement.ArcStyle.DrawTypeAll; }
            set
            {
                // Clearing the masked bits first lets a new type replace the old one rather than
                // mix with it; value is ORed unmasked, so it must hold only bits inside
                // DrawTypeAll.
                Other.Style &= ~(int)SigmaDrawerElement.ArcStyle.DrawTypeAll;
                Other.Style |= value;
            }
        }

        [XmlIgnore]
        [Category("基本信息")]
        [DisplayName("颜色")]
        [PropertyOrder(6)]
        public Color LineColor
        {
            // FromWin32 reads red from the low byte, so 0x0000FF is red.
            get { return ColorTranslator.FromWin32(ColorRef); }
            set { ColorRef = ColorTranslator.ToWin32(value); }
        }
    }

    public class ArcOther : EllipsOther
    {
        public ArcOther()
        {
            // Runs after the EllipsOther constructor, so a new ArcOther starts as an arc whatever
            // style its base gave.
            Style = (int)ArcStyle.DrawTypeArc;
        }

        [XmlAttribute]
        public double StartAngle { get; set; }

        [XmlAttribute]
        public double EndAngle { get; set; }
    }
}
