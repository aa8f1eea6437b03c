/*
 * Models a coordinate grid element for the property grid and XML. Its settings live in a
 * FrameNetBase (steps, text size, Style bits, color, projection and the L and B limits) and in a
 * FrameNetOuter for the outer frame. The grid-facing properties convert to and from these, for
 * example by masking bit fields in Style or translating Win32 color integers. The grid extent
 * travels as text in the Coordinate element and is parsed into GridRange when read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using EltaVik;
using EltaVik.SigmaDrawerStyle;
using EltaVik.SigmaDrawerStyle.Converter;
using EltaVikDrawLib;
using SigmaDrawerElement.Converter;
using SigmaDrawerStyle;

namespace SigmaDrawerElement
{
    [TypeConverter(typeof(PropertySorter))]
    public class DrawerFrameNet : ElementBase
    {
        List<string> categorys = new List<string> { "基础属性", "外边框", "高级", "其他", "杂项" };
        public DrawerFrameNet() 
        {
            ElementType = DrawElementType.FrameNet; 
        }
        [XmlIgnore]
        [Browsable(false)]
        [Category("数据")]
        [DisplayName("名字")]
        [ReadOnly(true)]
        [PropertyOrderAttribute(1)]
        public override string Name
        {
            get => base.Name; set => base.Name = value;
        }
        /// <summary>
        /// Leading tabs in the category names sort these groups ahead of the others without being
        /// shown.
        /// </summary>
        [XmlIgnore]
        [Category("\t\t\t基础属性")]
        [DisplayName("网格步长")]
        [PropertyOrderAttribute(1)]
        public PropertyPoint MarkSpace
        {
            // Steps are stored as doubles but shown as a float point. Writing the point back
            // widens the floats, so a step of 0.1 is stored as about 0.10000000149. The StepX and
            // StepY setters still reject values that are not positive.
            get => new PropertyPoint((float)Base.StepX, (float)Base.StepY);
            set
            {
                Base.StepX = value.X;
                Base.StepY = value.Y;
            }
        }
        [XmlIgnore]
        [Category("\t\t\t基础属性")]
        [DisplayName("文字尺寸")]
        [PropertyOrderAttribute(2)]
        public double TextSize
        {
            // Setting the text size also sets the width to 0.4 of it, so 0.5 gives a width of 0.2.
            // The defaults of 0.2 and 0.08 keep the same ratio.
            get => Base.Height;
            set
            {
                Base.Height = value;
                Base.Width = value * 0.4;
            }
        }
        [XmlIgnore]
        [Category("\t\t\t基础属性")]
        [DisplayName("显示方式")]
        [PropertyOrderAttribute(3)]
        [TypeConverter(typeof(FrameGridDisplayStyleConverter))]
        public int DisplayStyle
        {
            // Bits 0x70 of Style hold the display style. The setter clears those bits and ORs in
            // the value without masking it, so the value must use only those bits. For example,
            // Style 0x701F set to 0x20 becomes 0x702F.
            get => Base.Style & 0x70; set { Base.Style &= ~0x70; Base.Style |= value; }
        }
        [XmlIgnore]
        [Category("\t\t\t基础属性")]
        [DisplayName("标注方式")]
        [PropertyOrderAttribute(4)]
        [TypeConverter(typeof(FrameNetStyleConverter))]
        public int TextMode
        {
            // Uses the same clear-then-OR pattern for the labelling bits covered by
            // GridingStyle.markAllSide, so a value must stay within that mask.
            get => Base.Style & (int)GridingStyle.markAllSide; set { Base.Style &= ~(int)GridingStyle.markAllSide; Base.Style |= value; }
        }
        [XmlIgnore]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        [Category("\t\t\t基础属性")]
        [DisplayName("颜色")]
        [PropertyOrderAttribute(5)]
        public Color FrameNetColor
        {
            get 
            {
                // Base is created again on demand, should it have been set to null.
                if (Base == null)
                {
                    Base = new FrameNetBase();
                }
                // The integer is read in Win32 layout, 0x00BBGGRR, so 0x0000FF gives red.
                return ColorTranslator.FromWin32(Base.FrameNetColor); 
            }
            set
            {
                if (Base == null)
                {
                    Base = new FrameNetBase();
                }
                Base.FrameNetColor = ColorTranslator.ToWin32(value);
            }
        }
        /// <summary>
        /// Writes the grid color as the Color attribute of this element, because FrameNetBase
        /// leaves its own color field out of XML.
        /// </summary>
        [XmlAttribute("Color")]
        [Browsable(false)]
        public int XmlColorProxy
        {
            get 
            {
                if (Base == null)
                {
                    Base = new FrameNetBase();
                }
                return Base.FrameNetColor; 
            }
            set
            {
                if (Base == null)
                {
                    Base = new FrameNetBase();
                }
                Base.FrameNetColor = value;
            }
        }
        [XmlIgnore]
        [Browsable(false)]
        public DrawerCoordinateLBTR GridRange { get; set; }
        [XmlIgnore]
        [Category("\t高级")]
        [DisplayName("坐标范围")]
        [PropertyOrderAttribute(1)]
        [TypeConverter(typeof(BaseExpandableConverter))]
        public DrawerRange RangeDelta
        {
            // Creates an empty GridRange on first read, so the grid always has something to
            // display.
            get
            {
                if (GridRange == null)
                {
                    GridRange = new DrawerCoordinateLBTR();
                }
                return GridRange.RangeDelta;
            }
            set
            {
                // Create takes left, right, bottom, top in that order. GridRange must already
                // exist, created either by the getter or by the Coordinate setter.
                GridRange.Create(value.Left, value.Right, value.Bottom, value.Top);
            }
        }
        [XmlIgnore]
        [Browsable(false)]
        public DrawerCoordinateLBTR NetRange { get; set; }
        [XmlIgnore]
        [Category("\t高级")]
        [DisplayName("经纬度范围")]
        [PropertyOrderAttribute(2)]
        [TypeConverter(typeof(BaseExpandableConverter))]
        [ReadOnly(true)]
        public DrawerRange NetRanges
        {
            // Built from Base's L1, L2, B1 and B2 on first read and then cached, so later changes
            // to those values do not show here.
            get
            {
                if (NetRange == null)
                {
                    NetRange = new DrawerCoordinateLBTR();
                    NetRange.Create(Base.L1, Base.L2, Base.B1, Base.B2);
                }
                return NetRange.RangeDelta;
            }
        }
        [XmlIgnore]
        [Category("\t高级")]
        [DisplayName("投影")]
        [PropertyOrderAttribute(3)]
        [ReadOnly(true)]
        public string ProjStr
        {
            get => Base.ProjectionStr;
        }

        [XmlIgnore]
        [Category("\t\t外边框")]
        [DisplayName("是否显示")]
        [PropertyOrderAttribute(1)]
        [TypeConverter(typeof(YesNoConverter))]
        public bool EnableFrame
        {
            // Bit 0x4000 of Style switches the outer frame on; the default Style 0x701F has it
            // set.
            get => (Base.Style & (int)GridingStyle.showOutFrame) == 0 ? false : true;
            set
            {
                if (value) Base.Style |= (int)GridingStyle.showOutFrame;
                else Base.Style &= ~(int)GridingStyle.showOutFrame;
            }
        }
        [XmlIgnore]
        [Category("\t\t外边框")]
        [DisplayName("厚度")]
        [PropertyOrderAttribute(2)]
        public double FrameThickness
        {
            // Frame thickness and color are stored in the FrameNetOuter written as the Frame
            // element.
            get => Frame.Thickness;
            set => Frame.Thickness = value;
        }

        [XmlIgnore]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        [Category("\t\t外边框")]
        [DisplayName("颜色")]
        [PropertyOrderAttribute(3)]
        public Color FrameColor
        {
            get => ColorTranslator.FromWin32(Frame.FrameColor);
            set => Frame.FrameColor = ColorTranslator.ToWin32(value);
        }

        [XmlElement]
        [Browsable(false)]
        public string Coordinate
        {
            get
            {
                // An empty string stands for a missing range. The setter always builds a new
                // GridRange from the text, so reading XML replaces any range held before.
                if (GridRange == null) return string.Empty;
                return GridRange.Text;
            }
            set
            {
                GridRange = new DrawerCoordinateLBTR();
                GridRange.Text = value;
            }
        }
        [Browsable(false)]
        [XmlElement]
        public FrameNetBase Base
        {
            get => _base;
            set
            {
                // The Color attribute is read before the Base element, so a Base that replaces
                // another keeps its color.
                if (value != null && _base != null) value.FrameNetColor = _base.FrameNetColor;
                _base = value;
            }
        }
        /// <summary>
        /// _base starts with default settings, so Base is non-null unless null is assigned.
        /// </summary>
        private FrameNetBase _base = new FrameNetBase();
        [XmlElement]
        [Browsable(false)]
        public FrameNetOuter Frame { get; set; } = new FrameNetOuter();
    }

    /// <summary>
    /// Holds the grid settings written as attributes of the Base element.
    /// </summary>
    public class FrameNetBase
    {
        [XmlAttribute]
        public double StepX
        {
            get => stepX;
            set
            {
                // A step that is zero or negative is rejected with a message box, and the previous
                // step is kept. The same check runs while XML is read, because the serializer uses
                // this setter.
                if (value > 0)
                {
                    stepX = value;
                }
                else
                {
                    MessageBox.Show("输入值必须大于零");
                }
            }
        }
        [XmlAttribute]
        public double StepY
        {
            get => stepY;
            set
            {
                if (value > 0)
                {
                    stepY = value;
                }
                else
                {
                    MessageBox.Show("输入值必须大于零");
                }
            }
        }

        /// <summary>
        /// Left out of the Base element; DrawerFrameNet.XmlColorProxy writes it instead.
        /// </summary>
        [XmlIgnore]
        public int FrameNetColor { get; set; } = 0;

        [XmlAttribute]
        public double Height { get; set; } = 0.2;

        [XmlAttribute]
        public double Width { get; set; } = 0.08;

        /// <summary>
        /// Both steps start at 10, the value kept when XML supplies none.
        /// </summary>
        private double stepX = 10;
        [XmlAttribute]
        private double stepY = 10;
        [XmlAttribute]
        public string ProjectionStr { get; set; } = "";

        [XmlAttribute]
        public double L1 { get; set; } = 0.2;
        
        [XmlAttribute]
        public double L2 { get; set; } = 0.2;
        
        [XmlAttribute]
        public double B1 { get; set; } = 0.2;
        
        [XmlAttribute]
        public double B2 { get; set; } = 0.2;

        /// <summary>
        /// The default 0x701F has display-style bits 0x10 and the outer-frame bit 0x4000 set.
        /// </summary>
        [XmlAttribute]
        public int Style { get; set; } = 0x0000701F;

        public FrameNetBase()
        {
        }
    }

    /// <summary>
    /// Holds the outer frame settings written as the Frame element, with the color as a Win32
    /// integer in its Color attribute.
    /// </summary>
    public class FrameNetOuter
    {
        [XmlAttribute("Color")]
        public int FrameColor { get; set; } = 0;
        
        [XmlAttribute]
        public double Thickness { get; set; } = 0.1;

        [XmlAttribute]
        public bool BlackFrame { get; set; } = true;

        [XmlAttribute]
        public string MarkName { get; set; } = string.Empty;

        [XmlAttribute]
        public int Style { get; set; } = 0x00000909;
    }
}
