/*
 * Describes a frame element whose rectangle lives in a DrawerCoordinateLBTR, saved as Coordinate,
 * and whose thickness, black-frame flag, symbol name and style live in DfOther, saved as
 * attributes of Other. The grid properties forward to these two parts, with the size shown
 * read-only and derived from the coordinate.
 */
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using EltaVik.SigmaDrawerStyle;
using EltaVikDrawLib;

namespace SigmaDrawerElement
{
    /// <summary>
    /// 边框
    /// </summary>
    public class DrawerFrame : ElementBase
    {
        /// <summary>
        /// 新建矩形
        /// </summary>
        [XmlElement("Coordinate")]
        [Browsable(false)]
        public DrawerCoordinateLBTR Coordinate { get; set; } = new DrawerCoordinateLBTR();

        [XmlElement("Other")]
        [Browsable(false)]
        public DfOther Other { get; set; } = new DfOther();

        /// <summary>
        /// 数据矩形
        /// </summary>
        public SizeF sizeDelta;  //数据大小



        /// <summary>
        /// 构造函数
        /// </summary>
        public DrawerFrame()
            : base()
        {
            this.ElementType = DrawElementType.Frame;
        }


        [XmlIgnore]
        [Category("边框")]
        [DisplayName("			坐标范围")]
        [TypeConverter(typeof(EltaVik.SigmaDrawerStyle.Converter.BaseExpandableConverter))]
        public DrawerRange RangeDelta
        {
            get { return Coordinate.RangeDelta; }
            // Setting rebuilds the rectangle through Create with left, right, bottom, top in that
            // order, so editing one edge resends all four.
            set { Coordinate.Create(value.Left, value.Right, value.Bottom, value.Top); }
        }

        [XmlIgnore]
        [Category("边框")]
        [DisplayName("		尺寸")]
        public SizeF SizeDelta//数据大小，与rangeData中的宽高一致
        {
            get
            {
                // Each read copies the coordinate's size into the public sizeDelta field, so that
                // field is current only after SizeDelta has been read.
                this.sizeDelta = new SizeF(Coordinate.SizeDelta.Width, Coordinate.SizeDelta.Height);
                return this.sizeDelta;
            }
            private set {; }        //此参数无set方法，不允许修改
        }


        [XmlIgnore]
        [Category("边框")]
        [DisplayName("边框厚度")]
        public double Thickness
        {
            get { return Other.Thickness; }
            set { Other.Thickness = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        [Category("边框")]
        [DisplayName("显示为黑边框")]
        [TypeConverter(typeof(EltaVik.SigmaDrawerStyle.Converter.YesNoConverter))]
        public bool BlackFrame
        {
            // Stored as an int: 1 reads true and any other value reads false; writing stores 1 or
            // 0.
            get { return Other.BlackFrame == 1; }
            set { Other.BlackFrame = value ? 1 : 0; }
        }
        public class DfOther
        {
            [XmlAttribute]
            public double Thickness { get; set; }

            [XmlAttribute]
            public int BlackFrame { get; set; }

            [XmlAttribute]
            public string SymbolName { get; set; }

            [XmlAttribute]
            public int Style { get; set; } = 2313;
        }
    }
}
