/*
 * Defines a text drawing element for a property grid and for XML. The serialized data sits in
 * NameFont, ColorRef, String and Other, and the grid edits it through derived properties such as
 * Height, Width, TextFont, LineColor and the alignment and border values. TxOther packs border,
 * vertical alignment, position and horizontal alignment bits into one Style integer. Its setter
 * copies nonzero position and alignment bits into PositionH and AlignMul. The Height setter always
 * keeps the width-to-height ratio, and the Width setter keeps it only while SizeScaleFix is true.
 */
using EltaVik;
using EltaVik.SigmaDrawerStyle;
using EltaVik.SigmaDrawerStyle.Converter;
using EltaVikDrawLib;
using SigmaDrawerStyle;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

namespace SigmaDrawerElement;

[TypeConverter(typeof(PropertySorter))]
public class DrawerText : ElementBase
{
    private List<string> categorys = new() { "基础属性", "文本", "对齐方式", "其他", "杂项" };

    private Font _TextFont;

    [Category("文本")]
    [DisplayName("坐标")]
    [PropertyOrder(1)]
    [XmlElement("Coordinate")]
    [TypeConverter(typeof(BaseExpandableConverter))]
    public DrawerCoordinateXYZ Coordinate { get; set; } = new DrawerCoordinateXYZ();

    /// <summary>
    /// This holds the serialized font under "Font", and TextFont converts to and from it for the
    /// grid.
    /// </summary>
    [Browsable(false)]
    [XmlElement("Font")]
    public LogFont NameFont { get; set; } = LogFont.Default;

    [XmlElement("String")]
    [Category("其他")]
    [DisplayName("内容")]
    [ReadOnly(true)]
    public TxString String { get; set; } = new TxString();

    [Browsable(false)]
    [XmlElement("Other")]
    [TypeConverter(typeof(BaseExpandableConverter))]
    public TxOther Other { get; set; } = new TxOther();

    /// <summary>
    /// Holds the colour as a Win32 COLORREF integer for the "Color" attribute, and LineColor
    /// converts it. The default of 0 reads as black.
    /// </summary>
    [Browsable(false)]
    [XmlAttribute("Color")]
    public int ColorRef = 0;

    /// <summary>
    /// The Width setter reads this flag through SizeScaleFix. Because it is a public field,
    /// XmlSerializer writes it too.
    /// </summary>
    public bool sizeScaleFix = true;

    public DrawerText()
    {
        ElementType = DrawElementType.DrawTEXT;
    }

    [XmlAttribute("Name")]
    [Category("基础属性")]
    [DisplayName("名称")]
    [Browsable(false)]
    [PropertyOrder(0)]
    public override string Name { get => base.Name; set => base.Name = value; }

    [XmlIgnore]
    [Category("文本")]
    [DisplayName("文字大小")]
    [PropertyOrder(2)]
    public double Height
    {
        get => Other.Height;
        set
        {
            // Changes smaller than 1e-5 are ignored, and so is zero, so this property can never
            // set the height to 0.
            if (Math.Abs(Height - value) < 0.00001 || value == 0)
                return;

            if (Width == 0 || Height == 0)
            {
                //先设置高度，再设置宽度的话，会触发宽度参数变化导致高度发生变化
                Other.Height = value;
                return;
            }

            // Scales the width by the old ratio whatever SizeScaleFix says; for example, width 10
            // and height 5 with a new height of 8 gives scalef 2 and width 16.
            var scalef = Width / Height;
            Other.Width = value * scalef;
            Other.Height = value;
        }
    }

    [XmlIgnore]
    [Category("文本")]
    [DisplayName("字体")]
    [PropertyOrder(3)]
    [TypeConverter(typeof(FontPropertyConvert))]
    public Font TextFont
    {
        get
        {
            // Converts from NameFont on every read, so a font loaded from XML shows up without any
            // further step.
            _TextFont = LogFontConverter.convert(NameFont);
            return _TextFont;
        }
        set
        {
            _TextFont = value;
            // Writes the font back into NameFont, because NameFont is the value that gets
            // serialized.
            NameFont = LogFontConverter.convert(_TextFont);
        }
    }

    [XmlIgnore]
    [Editor(typeof(PropertyEditorColor), typeof(System.Drawing.Design.UITypeEditor))]
    [Category("文本")]
    [DisplayName("颜色")]
    [PropertyOrder(4)]
    public Color LineColor
    {
        get => ColorTranslator.FromWin32(ColorRef);
        set => ColorRef = ColorTranslator.ToWin32(value);
    }

    [XmlIgnore]
    [Category("文本")]
    [DisplayName("角度")]
    [PropertyOrder(5)]
    public double Angle
    {
        get => Other.Angle;
        set => Other.Angle = value;
    }

    /// <summary>
    /// 0: 无边框
    /// 256: 实心长方形 
    /// 384: 空心椭圆 
    /// 512: 实心椭圆 
    /// 640: 空心长方形
    /// 320: 斜线长方形加空心椭圆 
    /// 448: 斜线长方形加实心椭圆 
    /// 576:斜线长方形
    /// 704 空心长方形
    /// 832 斜线长方形
    /// </summary>
    [XmlIgnore]
    [Category("文本")]
    [DisplayName("文字边框")]
    [PropertyOrder(6)]
    [TypeConverter(typeof(BorderTypeConverter))]
    public int BorderType
    {
        // The border lives in bits 6 to 9 of Style (mask 0x3C0, which is 960); each documented
        // value above fits inside that mask.
        get => Other.Style & 0x3C0;
        set
        {
            // Clears the border bits and then ORs in the value, so any bits of value outside 0x3C0
            // also reach Style. Both assignments pass through the Style setter, which refreshes
            // PositionH and AlignMul.
            Other.Style &= ~0x3C0; Other.Style |= value;
        }
    }

    [XmlIgnore]
    [Category("文本")]
    [DisplayName("文字宽度")]
    [Browsable(false)]
    [PropertyOrder(0)]
    public double Width
    {
        get => Other.Width;
        set
        {
            if (Math.Abs(Width - value) < 0.00001 || value == 0)
                return;

            // With the ratio fixed the height follows, for example width 10 and height 5 set to
            // width 20 gives scalef 0.5 and height 10; otherwise only the width changes.
            if (SizeScaleFix)
            {
                if (Width == 0 || Height == 0)
                {
                    //先设置宽度，再设置高度的话，会触发高度参数变化导致宽度发生变化
                    Other.Width = value;
                    return;
                }

                var scalef = Height / Width;
                Other.Height = value * scalef;
                Other.Width = value;
            }
            else
            {
                Other.Width = value;
            }
        }
    }

    [XmlIgnore]
    [Category("文本")]
    [DisplayName("固定高宽比")]
    [Browsable(false)]
    [TypeConverter(typeof(YesNoConverter))]
    public bool SizeScaleFix
    {
        get => sizeScaleFix;
        set => sizeScaleFix = value;
    }

    [XmlIgnore]
    [Category("文本")]
    [DisplayName("显示上下标")]
    [TypeConverter(typeof(YesNoConverter))]
    [Browsable(false)]
    public bool Script { get => Other.Script == 1; set => Other.Script = value ? 1 : 0; }

    [XmlIgnore]
    [Category("对齐方式")]
    [DisplayName("水平对齐")]
    [PropertyOrder(6)]
    [TypeConverter(typeof(AlignHorizionMultConverter))]
    public int AlignHorizion
    {
        // The getter returns AlignMul, which the Style setter updates only when bits 16 to 18 are
        // nonzero. Setting 0x20000 therefore makes both Style's alignment bits and AlignMul
        // 0x20000, while setting 0 clears the bits but leaves AlignMul unchanged.
        get => Other.AlignMul;
        set
        {
            Other.Style &= ~0x70000;
            Other.Style |= value;
        }
    }

    [XmlIgnore]
    [Category("对齐方式")]
    [DisplayName("\t\t垂直对齐")]
    [Browsable(false)]
    [TypeConverter(typeof(AlignVerticalConverter))]
    public int AlignVertical
    {
        // Vertical alignment lives in bits 3 to 5 of Style (mask 0x38).
        get => Other.Style & 0x38;
        set
        {
            Other.Style &= ~0x38; Other.Style |= value;
        }
    }

    public class TxString
    {

        [XmlAttribute]
        public int Line { get => Items.Count; set { } }

        [Browsable(false)]
        [XmlElement("Item")]
        [TypeConverter(typeof(BaseCollectionConverter))]
        public List<TxsItem> Items { get; set; } = new List<TxsItem>();

        public override string ToString()
        {
            // Joins every item's Value with no separator, and string.Join turns null values into
            // empty text.
            return string.Join(string.Empty, Items.Select(r => r.Value));
        }

        public class TxsItem
        {
            [XmlAttribute]
            public string Value { get; set; }
        }
    }
}

/// <summary>
/// Holds the raw size, angle, packed style and script flag that DrawerText reads and writes.
/// </summary>
public class TxOther
{
    /// <summary>
    /// 文字高度
    /// </summary>
    [XmlAttribute]
    public double Height { get; set; }

    /// <summary>
    /// 文字宽度
    /// </summary>
    [XmlAttribute]
    public double Width { get; set; }

    /// <summary>
    /// 文字描绘角度
    /// </summary>
    [XmlAttribute]
    public double Angle { get; set; }


    /// <summary>
    ///   0:DrawLJ     (0x0000)    ///左下，
    /// 1:DrawLC     (0x0001)     ///左中，
    /// 2:DrawLL     (0x0010)     ///左上，
    /// 3:DrawCJ     (0x0011)     ///中下，
    /// 4:DrawCC     (0x0100)     ///中心，
    /// 5:DrawCL     (0x0101)     ///中上，
    /// 6:DrawRJ     (0x0110)     ///右下，
    /// 7:DrawRC     (0x0111)     ///右中，
    /// 8:DrawRL     (0x1000)     ///右上，
    /// </summary>
    private int style = 0x10060;
    /// <summary>
    /// The style field's initializer does not run this setter, so PositionH starts at 4 and
    /// AlignMul at 0x10000 from their own defaults until Style is assigned.
    /// </summary>
    [XmlAttribute]
    public int Style
    {
        get => style; set
        {
            style = value;
            // The low three bits hold the position; for example Style 0x10065 sets PositionH to 5,
            // while 0 leaves it unchanged.
            var position = style & 0x7;
            if (position > 0)
            {
                this.PositionH = position;
            }

            // Bits 16 to 18 hold the horizontal alignment; for example 0x20000 goes into AlignMul
            // as it is, and zero leaves AlignMul unchanged.
            var align = style & 0x70000;
            if (align > 0)
            {
                this.AlignMul = align;
            }
        }
    }

    /// <summary>
    /// Not serialized; rebuilt from Style when it is read back, but only if the alignment bits are
    /// nonzero.
    /// </summary>
    [XmlIgnore]
    public int AlignMul { get; set; } = 0x10000;

    /// <summary>
    /// 定位点
    /// </summary>
    private int positionH = 4;

    /// <summary>
    /// 定位点
    /// </summary>
    [XmlIgnore]
    public int PositionH { get => positionH; set => positionH = value; }

    /// <summary>
    /// 字符脚本设置标识位，96： 上标， 32：下标
    /// </summary>
    [XmlAttribute]
    public int Script { get; set; }
}
