/*
 * Describes a grid-line element with labels and an optional outer border. The range is kept in
 * GridRange, created lazily and persisted as the Coordinate text. Step sizes, label size and one
 * packed Style integer sit in Base, offset and scale pairs in Other, and border settings in Frame.
 * The grid properties forward to these parts, several reading or writing only one bit group of
 * Base.Style. Category names carry leading tabs, which sort categories with more tabs first, while
 * PropertyOrder sets the order inside each category.
 */
using EltaVik.SigmaDrawerStyle;
using EltaVik.SigmaDrawerStyle.Converter;
using EltaVikDrawLib;
using SigmaDrawerElement.Converter;
using SigmaDrawerStyle;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace SigmaDrawerElement
{   
    /// <summary>
    /// 百格线
    /// </summary>
    [TypeConverterAttribute(typeof(PropertySorter))]
    public class DrawerFrameGrid : ElementBase
    {         
        /// <summary>
        ///属性功能分类，这个相当于父类属性
        /// </summary>
        private List<string> categorys = new List<string> {
            "基础属性", "数据", "外边框", "高级", "其他", "杂项"
        };


        /// <summary>
        /// 构造
        /// </summary>
        public DrawerFrameGrid()
            : base()
        {
            this.ElementType = DrawElementType.FrameGrid;
        }

        #region 富文本显示和编辑
        /// <summary>
        /// 图形名字
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [Category("数据")]
        [DisplayName("名字")]
        [ReadOnly(true)]
        [PropertyOrder(1)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        /// <summary>
        /// 刻度间距
        /// </summary>
        [XmlIgnore]
        [Category("			基础属性")]
        [DisplayName("网格步长")]
        [PropertyOrder(1)]
        public PropertyPoint MarkSpace
        {
            get
            {
                // Both steps pass through float on the way out, so the grid shows them at single
                // precision; e.g. a step of 0.1 reads back as about 0.100000001.
                return new PropertyPoint((float)this.Base.StepX, (float)this.Base.StepY);
            }
            set
            {
                // Each step setter rejects values of zero or less with a message box and keeps the
                // old step, so X may change while Y does not.
                this.Base.StepX = value.X;
                this.Base.StepY = value.Y;
            }
        }

        /// <summary>
        /// 文字大小
        /// </summary>
        [XmlIgnore]
        [Category("			基础属性")]
        [DisplayName("文字尺寸")]
        [PropertyOrder(2)]
        public double TextSize
        {
            get { return Base.Height; }
            set
            {
                // Label width follows height at a ratio of 0.4, e.g. height 0.5 gives width 0.2;
                // the defaults 0.2 and 0.08 keep that ratio.
                Base.Height = value;
                Base.Width = value * 0.4;
            }
        }

        /// <summary>
        /// 显示方式
        /// </summary>
        [XmlIgnore]
        [Category("			基础属性")]
        [DisplayName("显示方式")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(FrameGridDisplayStyleConverter))]
        public int DisplayStyle
        {
            get
            {
                // Bits 4 to 6 (mask 0x70) hold the display mode; with the default Style 0x721f
                // this reads 0x10.
                return this.Base.Style & 0x70;
            }
            set
            {
                // Old mode bits are cleared first and the new value is ORed in unmasked, so bits
                // it carries outside 0x70 get set as well.
                this.Base.Style &= ~0x70;
                this.Base.Style |= value;
            }
        }

        /// <summary>
        /// 标注方式
        /// </summary>
        [XmlIgnore]
        [Category("			基础属性")]
        [DisplayName("标注方式")]
        [PropertyOrder(4)]
        [TypeConverter(typeof(FrameGridStyleConverter))]
        public int TextMode
        {
            get
            {
                return this.Base.Style & (int)GridTextStyle.textAll;
            }
            set
            {
                // As with DisplayStyle, the old label bits inside textAll are cleared and the new
                // value is ORed in unmasked.
                this.Base.Style &= ~(int)GridTextStyle.textAll;
                this.Base.Style |= value;
            }
        }

        [XmlIgnore]
        [Category("			基础属性")]
        [DisplayName("坐标范围")]
        [PropertyOrder(5)]        
        [TypeConverter(typeof(BaseExpandableConverter))]
        public DrawerRange RangeDelta
        {
            get
            {
                // Reading creates an empty GridRange when none exists, but the setter relies on
                // GridRange already being there, as after a read or a loaded Coordinate.
                if (GridRange == null)
                {
                    GridRange = new DrawerCoordinateLBTR();
                }
                return GridRange.RangeDelta;
            }
            set
            {
                GridRange.Create(value.Left, value.Right, value.Bottom, value.Top);
            }
        }

        /// <summary>
        /// 范围
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public DrawerCoordinateLBTR GridRange { get; set; }


        /// <summary>
        /// 框的显示方式
        /// </summary>
        [XmlIgnore]
        [Category("		外边框")]
        [DisplayName("是否显示")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(YesNoConverter))]
        public bool EnableFrame
        {
            get
            {
                // Bit 14 (0x4000) switches the border on; the default Style 0x721f has it set, so
                // a new grid shows its border.
                if ((Base.Style & (0x01 << 14)) == 0)
                {
                    return false;
                }
                return true;
            }
            set
            {
                if (value)
                {
                    Base.Style |= (0x01 << 14);
                }
                else
                {
                    Base.Style &= ~(0x01 << 14);
                }
            }
        }

        /// <summary>
        /// 外边框厚度
        /// </summary>
        [XmlIgnore]
        [Category("		外边框")]
        [DisplayName("厚度")]
        [PropertyOrder(2)]
        public double FrameThickness
        {
            get { return Frame.Thickness; }
            set { Frame.Thickness = value; }
        }

        /// <summary>
        /// 框的颜色
        /// </summary>
        [XmlIgnore]
        [Category("		外边框")]
        [DisplayName("颜色")]
        [PropertyOrder(3)]
        [Editor(typeof(EltaVik.PropertyEditorColor), typeof(UITypeEditor))]
        public Color FrameColor
        {
            get { return ColorTranslator.FromWin32(Frame.FrameColor); }
            set { Frame.FrameColor = ColorTranslator.ToWin32(value); }
        }

        /// <summary>
        /// 基数
        /// </summary>
        [XmlIgnore]
        [Category("	高级")]
        [DisplayName("基数")]
        [PropertyOrder(1)]
        public PropertyPoint BaseOffset
        {
            get
            {
                // Offset maps to Other.BX and BY, and scale below to CX and CY; each read returns
                // a new point, so changing a returned point's fields does not write back.
                return new PropertyPoint(Other.BX, Other.BY);
            }
            set
            {
                Other.BX = value.X;
                Other.BY = value.Y;
            }
        }

        /// <summary>
        /// 系数
        /// </summary>
        [XmlIgnore]
        [Category("	高级")]
        [DisplayName("系数")]
        [PropertyOrder(2)]
        public PropertyPoint BaseScale
        {
            get
            {
                return new PropertyPoint(Other.CX, Other.CY);
            }
            set
            {
                Other.CX = value.X;
                Other.CY = value.Y;
            }
        }
        #endregion

        [XmlElement]
        [Browsable(false)]
        public string Coordinate
        {
            get
            {
                // With no range the element is written with empty text.
                if (GridRange == null)
                {
                    return string.Empty;
                }
                return GridRange.Text;
            }
            set
            {
                // Loading always replaces GridRange with a fresh one filled from the text, which
                // is how a saved range is restored.
                GridRange = new DrawerCoordinateLBTR();
                GridRange.Text = value;
            }
        }

        [XmlElement]
        [Browsable(false)]
        public FrameGridBase Base { get; set; } = new FrameGridBase();

        [XmlElement]
        [Browsable(false)]
        public FrameGridOther Other { get; set; } = new FrameGridOther();

        [XmlElement]
        [Browsable(false)]
        public FrameGridOuter Frame { get; set; } = new FrameGridOuter();
    }

    public class FrameGridBase
    {
        private double stepX = 10.0;

        private double stepY = 10.0;

        [XmlAttribute]
        public double StepX
        {
            get
            {
                return this.stepX;
            }
            set
            {
                // These setters also run while XML is read, so a step of zero or less in a file
                // shows the message and keeps the default 10.0.
                if (value > 0.0)
                {
                    this.stepX = value;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("输入值必须大于零");
                }
            }
        }

        [XmlAttribute]
        public double StepY
        {
            get
            {
                return this.stepY;
            }
            set
            {
                if (value > 0.0)
                {
                    this.stepY = value;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("输入值必须大于零");
                }
            }
        }

        [XmlAttribute]
        public double Height { get; set; } = 0.2;

        [XmlAttribute]
        public double Width { get; set; } = 0.08;

        /// <summary>
        /// 内部编码符
        /// </summary>
        [XmlAttribute]
        public int Style { get; set; } = 0x721f;
    }

    public class FrameGridOther
    {
        [XmlAttribute]
        public double BX { get; set; }

        [XmlAttribute]
        public double BY { get; set; }

        [XmlAttribute]
        public double CX { get; set; }

        [XmlAttribute]
        public double CY { get; set; }
    }

    public class FrameGridOuter
    {
        [XmlAttribute("Color")]
        public int FrameColor { get; set; }

        [XmlAttribute]
        public double Thickness { get; set; } = 0.1;

        [XmlAttribute]
        public bool BlackFrame { get; set; } = true;

        [XmlAttribute]
        public string MarkName { get; set; } = string.Empty;

        [XmlAttribute]
        public int Style { get; set; } = 2313;
    }
}
