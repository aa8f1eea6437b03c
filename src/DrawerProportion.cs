/*
 * Models a scale-bar drawing element. Its saved form is the Color and Name attributes plus the
 * Coordinate, Other and Text child elements. The property grid edits it through XmlIgnore wrappers
 * that read and write those same objects. Width and Height set each other to hold text width at
 * 0.4 times its height. DisplayStyle and AlignHorizion share the one integer Other.Style, and each
 * masks out only its own bits, so they can be set in any order. The line colour is kept as a Win32
 * colour integer and converted on each access.
 */
using System.Collections.Generic;
using EltaVikDrawLib;
using EltaVik.SigmaDrawerStyle;
using EltaVik.SigmaDrawerStyle.Converter;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace SigmaDrawerElement
{
    /* 比例尺 */
    public class DrawerProportion: ElementBase
    {
        /// <summary>
        /// Serialized colour in Win32 COLORREF layout. LineColor is the editable view of it, so
        /// this field is what reaches the XML.
        /// </summary>
        [Browsable(false)]
        [XmlAttribute("Color")]
        public int ColorRef;
        
        private List<string> categorys = new List<string>()
                    {"基础属性", "比例尺", "文本", "其他", "杂项" };
        
        /// <summary>
        /// 命名 名称
        /// </summary>
        [XmlAttribute("Name")]
        [Category("基础属性"), DisplayName("\t\t\t\t\t\t\t名称")]
        [Browsable(false)]
        public override string Name { get; set; }

        /// <summary>
        /// Marks the instance as a scale bar through the ElementType it inherits from ElementBase.
        /// </summary>
        public DrawerProportion()
        {
            this.ElementType = DrawElementType.Proportion;
        }
        
        /// <summary>
        /// 命名 颜色
        /// </summary>
        [XmlIgnore]
        [Category("比例尺"), DisplayName("颜色")]
        [Editor(typeof(EltaVik.PropertyEditorColor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color LineColor
        {
            // Converts on every read, so no Color is cached; for example ColorRef 0x0000FF gives
            // pure red, because COLORREF keeps red in the low byte.
            get => ColorTranslator. FromWin32(ColorRef);
            set => ColorRef = ColorTranslator. ToWin32(value);
        }
        
        /// <summary>
        /// 命名 坐标
        /// </summary>
        [Category("比例尺"), DisplayName("\t\t\t\t\t\t\t\t\t坐标")]
        [XmlElement("Coordinate")]
        [TypeConverter(typeof(BaseExpandableConverter))]
        public DrawerCoordinateXY Coordinate { get; set; } = new DrawerCoordinateXY();
        
        /// <summary>
        /// 命名 宽
        /// </summary>
        [XmlIgnore]
        [Category("文本"), DisplayName("\t文字宽度")]
        [Browsable(false)]
        public double Width
        {
            get => Text.Width;
            // Forces Text.Height to Width / 0.4, so setting Width 2 stores height 5; the check
            // skips the write when the height already matches.
            set
            {
                Text.Width = value;
                if (Text.Height != (Text.Width / 0.4))
                {
                    Text.Height = Text.Width / 0.4;
                }
            }
        }
        
        /// <summary>
        /// 命名 高
        /// </summary>
        [XmlIgnore]
        [Category("文本"), DisplayName("\t文字高度")]
        public double Height
        {
            get => Text.Height;
            // Derives the width as Height * 0.4 and sends it through the Width setter, which
            // writes Text.Width. If rounding makes Width / 0.4 differ from the new height, that
            // setter rewrites Text.Height; height 5 gives width 2 and leaves height at 5.
            // PtText.Coefficient is not read here, because the 0.4 factor is fixed in code.
            set
            {
                Text.Height = value;
                if (Width != Text.Height * 0.4)
                {
                    Width = Text.Height * 0.4;
                }
            }
        }
        
        /// <summary>
        /// 命名 文本比例
        /// </summary>
        [XmlIgnore]
        [Category("文本"), DisplayName("\t\t\t\t\t\t文本比例")]
        public double Scale
        {
            // Forwards straight to Text.Scale, so the value is saved as the Scale attribute of the
            // Text element.
            get => Text.Scale;
            set => Text.Scale = value;
        }
        
        /// <summary>
        /// 命名 固定比率
        /// </summary>
        private bool fixedTextScale = true;
        /// <summary>
        /// XmlIgnore keeps this flag out of saved files, so every new or loaded instance starts
        /// from the field's default of true.
        /// </summary>
        [XmlIgnore]
        [Category("文本"), DisplayName("固定比例")]
        [TypeConverter(typeof(YesNoConverter))]
        public bool FixedTextScale { 
            get => fixedTextScale;
            set => fixedTextScale= value; }
        
        /// <summary>
        /// 命名 显示模式
        /// </summary>
        [XmlIgnore()]
        [Category("比例尺"), DisplayName("\t\t\t\t\t\t\t显示模式")]
        [TypeConverter(typeof(Converter.ProportionStyleConverter))]
        public int DisplayStyle
        {
            set
            {
                // DisplayStyle and AlignHorizion share Other.Style. This clears only the display
                // bits (mask styleAll, 0x7000) so the alignment bits in the low three bits survive.
                Other.Style &= ~(int)ProportionStyle.styleAll;
                Other.Style |= value;
            }
            
            // Returns only the display bits; for Style 0x1002 this gives 0x1000.
            get => Other.Style & (int)ProportionStyle.styleAll;
        }
        
        /// <summary>
        /// 命名 长度
        /// </summary>
        [XmlIgnore()]
        [Category("比例尺"), DisplayName("\t\t\t\t\t\t比例长度")]
        public double ScaleLength
        {
            // This property, Number, Unit and ScaleHeight below keep no state of their own. They
            // only forward to Other, where the values are saved as XML attributes.
            set => Other.ScaleLength =value;
            get =>Other.ScaleLength;
        }
        
        /// <summary>
        /// 命名 刻度数
        /// </summary>
        [XmlIgnore()] 
        [Category("比例尺"), DisplayName("\t\t\t\t\t个数")]
        public int Number
        {
            set => Other.Number = value;
            
            get => Other.Number;
        }
        
        /// <summary>
        /// 命名 单位
        /// </summary>
        [XmlIgnore()]
        [Category("比例尺"), DisplayName("\t\t\t\t单位")]
        [TypeConverter(typeof(Converter.ProportionUnitConverter))]
        public string Unit
        {
            set => Other.Unit = value;
            get => Other.Unit;
        }
        
        /// <summary>
        /// 命名 高度
        /// </summary>
        [XmlIgnore()]
        [Category("比例尺"), DisplayName("\t\t\t\t高度")]
        public double ScaleHeight
        {
            set => Other.ScaleHeight = value;
            get => Other.ScaleHeight;
        }

        /// <summary>
        /// 命名 水平对齐
        /// </summary>
        [XmlIgnore()]
        [Category("文本"), DisplayName("\t\t\t水平对齐")]
        [TypeConverter(typeof(AlignHorizionConverter))]
        public int AlignHorizion
        {
            set
            {
                // Clears the low three alignment bits and keeps the display bits; with Style
                // 0x1002, setting 1 gives 0x1001.
                Other.Style &= ~7;
                Other.Style |= value;
            }
            
            // The result lies between 0 and 7 because only the low three bits are read.
            get =>Other.Style & 7 ;
        }

        // 比例尺的其他属性

        /// <summary>
        /// 输出对应的节点数据 
        /// </summary>
        [Browsable(false)]
        [XmlElement("Other")]
        [TypeConverter(typeof(BaseExpandableConverter))]
        public PtOther Other { get; set; } = new PtOther();
        
        /// <summary>
        /// 比例尺 对应的数据模型
        /// </summary>
        public class PtOther
        {
            /// <summary>
            /// Parameterless constructor that XmlSerializer needs to create the Other element when
            /// loading.
            /// </summary>
            public PtOther(){}

            /// <summary>
            /// 长度
            /// </summary>
            [XmlAttribute] public double ScaleLength { get; set; }

            /// <summary>
            /// 刻度数
            /// </summary>
            [XmlAttribute] 
            public int Number { get; set; }

            /// <summary>
            /// 模式
            /// </summary>
            [XmlAttribute] 
            public int Style { get; set; }

            /// <summary>
            /// 单位字符串
            /// </summary>
            [XmlAttribute]
            public string Unit { get; set; }

            /// <summary>
            /// 高度
            /// </summary>
            [XmlAttribute] 
            public double ScaleHeight { get; set; }

        }
        
        /// <summary>
        /// 比例尺文本节点数据 
        /// </summary>
        [Browsable(false)]
        [XmlElement("Text")]
        [TypeConverter(typeof(BaseExpandableConverter))]
        public PtText Text { get; set; } = new PtText();
        
        /// <summary>
        /// 比例尺 文本的的数据模型
        /// </summary>
        public class PtText
        {

            /// <summary>
            /// Parameterless constructor that XmlSerializer needs to create the Text element when
            /// loading.
            /// </summary>
            public PtText()
            {
            }
            /// <summary>
            /// Height and Width are written by the outer Width and Height properties, which keep
            /// Width at 0.4 times Height. Coefficient and Scale are not changed by that pairing.
            /// </summary>
            [XmlAttribute]
            public double Height { get; set; }

            [XmlAttribute]
            public double Width { get; set; }

            /// <summary>
            /// 字高和字宽的比例
            /// </summary>
            [XmlAttribute]
            public double Coefficient { get; set; }

            /// <summary>
            /// 字大小的比例
            /// </summary>
            [XmlAttribute]
            public double Scale { get; set; }
        }
    }
}
