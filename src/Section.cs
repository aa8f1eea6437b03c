/*
 * Models a seismic section drawing element. Its saved state is split between a Coordinate string
 * element and a Base element of XML attributes. The property grid sees a point editor, read-only
 * trace and sample figures, a gain value and a display mode, and each reads or writes Base or the
 * coordinate point. The display mode is translated between a user-facing value and view bits kept
 * under ViewMask in Base.Flag: writes use SolidMode2ViewMode and reads use ViewMode2SolidMode.
 * Properties marked XmlIgnore, such as the time range, step and value block, live only in memory.
 */
using EltaVik.SigmaDrawerStyle;
using System;
using System.ComponentModel;
using System.Globalization;
using EltaVik;
using EltaVikDrawLib;
using SigmaDrawerElement.Converter;
using System.Xml.Serialization;

namespace SigmaDrawerElement
{
    /// <summary>
    /// 剖面
    /// </summary>
    [XmlRoot("Section")]
    public class DrawerSeismicSection : ElementBase
    {
        public DrawerSeismicSection()
        {
            // Marks the instance as a section element through the ElementType it inherits from
            // ElementBase.
            this.ElementType = DrawElementType.Section;
        }

        /// <summary>
        /// 坐标X
        /// </summary>
        [XmlIgnore]
        [Category("	基本"), DisplayName("				坐标")]
        [TypeConverter(typeof(EltaVik.SigmaDrawerStyle.PropertyPointConvert))]
        public EltaVik.SigmaDrawerStyle.PropertyPoint Coordinate { get; set; } = new EltaVik.SigmaDrawerStyle.PropertyPoint(0, 0);

        /// <summary>
        /// 坐标X坐标Y
        /// </summary>
        [XmlElement("Coordinate")]
        [Browsable(false)]
        public string CoordinateData
        {

            get
            {
                // Writes "X,Y" with a decimal point whatever the culture, for example "120.5,88".
                return this.Coordinate.X.ToString(CultureInfo.InvariantCulture) + "," + this.Coordinate.Y.ToString(CultureInfo.InvariantCulture);
            }
            // Null or empty input leaves Coordinate unchanged. Otherwise spaces and commas both
            // act as separators and empty pieces are dropped, so "120.5, 88" and "120.5 88" both
            // give X 120.5 and Y 88.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    string[] data = value.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (data.Length > 1)
                    {
                        // Writes into the existing Coordinate object rather than replacing it,
                        // which relies on the property initializer having created one.
                        this.Coordinate.X = Convert.ToDouble(data[0], CultureInfo.InvariantCulture);
                        this.Coordinate.Y = Convert.ToDouble(data[1], CultureInfo.InvariantCulture);
                    }
                }
            }
           
        }

        /// <summary>
        /// Holds the section values saved as XML attributes; the grid properties below read or
        /// write it.
        /// </summary>
        [Browsable(false)]
        public DrawerSeismicSectionBase Base { get; set; } = new DrawerSeismicSectionBase();

        /// <summary>
        /// Kept only in memory: XmlIgnore leaves it out of saved XML and Browsable(false) hides it
        /// from the grid.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public int NormalizeMode { get; set; }

        /// <summary>
        /// 显示方式
        /// </summary>
        [XmlIgnore]
        [Category("	基本"), DisplayName("			显示方式")]
        [TypeConverter(typeof(EltaVik.SigmaDrawerElement.Converter.SectionDisplayTypeConvert))]
        public int SolidMode
        {

            get
            {
                // Only the bits under ViewMask are passed on, so other bits in Base.Flag cannot
                // change the result.
                return ViewMode2SolidMode(this.Base.Flag & (int)SectionViewMode.ViewMask);
            }

            set
            {
                // Unlisted values fall to the default branch and map to the red view.
                int nViewMode = SolidMode2ViewMode(value);
                // Clearing the ViewMask bits first stops the old view from combining with the new
                // one, while bits outside the mask are kept.
                this.Base.Flag &= ~(int)SectionViewMode.ViewMask;
                this.Base.Flag |= nViewMode;
            }
        }

        /// <summary>
        ///  显示道数
        /// </summary>
        [Category("	基本"), DisplayName("		道数")]
        [XmlIgnore]
        public int TraceCount { get { return this.Base.TraceCount; } }

        /// <summary>
        ///  采样点数
        /// </summary>
        [XmlIgnore]
        [Category("	基本"), DisplayName("	采样点数")]
        public int SampleCount { get { return this.Base.SampleCount; } }

        /// <summary>
        ///  间隔
        /// </summary>
        [XmlIgnore]
        [Category("	基本"), DisplayName("	采样间隔")]
        public double SampleStep { get { return this.Base.SampleStep; } }

        /// <summary>
        ///  数据编码
        /// </summary>
        [XmlIgnore]
        [Category("	基本"), DisplayName("数据编码")]
        public int FormatCode { get { return this.Base.FormatCode; } }

        /// <summary>
        /// Forwards to Base.Times, so the edited gain is saved with the Base attributes rather than
        /// on this element.
        /// </summary>
        [XmlIgnore]
        [Category("	基本"), DisplayName("增益")]
        public double Times
        {
            get
            {
                return this.Base.Times;
            }
            set
            {
                this.Base.Times = value;
            }
        }

        /// <summary>
        /// Like NormalizeMode, DisplayStep, BeginTime and EndTime are neither saved nor shown in
        /// the grid.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public int DisplayStep { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public int BeginTime { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public int EndTime { get; set; }

        /// <summary>
        ///  数据申明
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public BinaryBlock ValueBlock { get; set; }


        /// 显示模式与 内部类型转换
        public int SolidMode2ViewMode(int nSolidMode)
        {
            // Starts at 0, and each branch adds exactly one view constant. Because default shares
            // the Red branch, any unlisted input gives ViewRed.
            int nViewMode = 0;
            // This mapping is not one-to-one. Popular maps to the same view as RedGreen, and
            // RedYellow to the same view as RedBlue, so reading SolidMode back gives RedGreen or
            // RedBlue instead.
            switch (nSolidMode)
            {
                case (int)SectionViewMode.Black:
                    {
                        nViewMode |= (int)SectionViewMode.ViewBlack;
                        break;
                    }
                case (int)SectionViewMode.Red:
                default:
                    {
                        nViewMode |= (int)SectionViewMode.ViewRed;
                        break;
                    }
                case (int)SectionViewMode.Blue:
                    {
                        nViewMode |= (int)SectionViewMode.ViewBlue;
                        break;
                    }
                case (int)SectionViewMode.Green:
                    {
                        nViewMode |= (int)SectionViewMode.ViewGreen;
                        break;
                    }
                case (int)SectionViewMode.Yellow:
                    {
                        nViewMode |= (int)SectionViewMode.ViewYellow;
                        break;
                    }
                case (int)SectionViewMode.Popular:
                case (int)SectionViewMode.RedGreen:
                    {
                        nViewMode |= (int)SectionViewMode.ViewRedGreen;
                        break;
                    }
                case (int)SectionViewMode.RedBlue:
                case (int)SectionViewMode.RedYellow:
                    {
                        nViewMode |= (int)SectionViewMode.ViewRedBlue;
                        break;
                    }
            }
            return nViewMode;
        }

        public int ViewMode2SolidMode(int nViewMode)
        {
            // Compares for exact equality, so a masked value equal to none of the seven view
            // constants returns 0.
            int nSolidMode = 0;
            if (nViewMode == (int)SectionViewMode.ViewBlack)
            {
                nSolidMode = (int)SectionViewMode.Black;
            }
            else if (nViewMode == (int)SectionViewMode.ViewRed)
            {
                nSolidMode = (int)SectionViewMode.Red;
            }
            else if (nViewMode == (int)SectionViewMode.ViewBlue)
            {
                nSolidMode = (int) SectionViewMode.Blue;
            }
            else if (nViewMode == (int)SectionViewMode.ViewGreen)
            {
                nSolidMode = (int) SectionViewMode.Green;
            }
            else if (nViewMode == (int)SectionViewMode.ViewYellow)
            {
                nSolidMode = (int) SectionViewMode.Yellow;
            }
            else if (nViewMode == (int)SectionViewMode.ViewRedGreen)
            {
                nSolidMode = (int) SectionViewMode.RedGreen;
            }
            else if (nViewMode == (int)SectionViewMode.ViewRedBlue)
            {
                nSolidMode = (int) SectionViewMode.RedBlue;
            }

            return nSolidMode;
        }

    }

    /// <summary>
    /// Data holder whose public properties each serialize as an XML attribute of the section's Base
    /// element; the parameterless constructor lets XmlSerializer build it on load.
    /// </summary>
    public class DrawerSeismicSectionBase
    {
        public DrawerSeismicSectionBase()
        {
        }

        /// <summary>
        /// The section exposes TraceCount, SampleCount, SampleStep and FormatCode without setters,
        /// so they change only through Base itself, for example when XML is loaded.
        /// </summary>
        [XmlAttribute]
        public int TraceCount { get; set; }

        [XmlAttribute]
        public int SampleCount { get; set; }

        [XmlAttribute]
        public double SampleStep { get; set; }

        [XmlAttribute]
        public int DataType { get; set; }

        [XmlAttribute]
        public int FormatCode { get; set; }

        /// <summary>
        /// Holds the display view under SectionViewMode.ViewMask together with other bits.
        /// DrawerSeismicSection.SolidMode rewrites only the masked part, and new instances start
        /// from 585.
        /// </summary>
        [XmlAttribute]
        public int Flag { get; set; } = 585;

        [XmlAttribute]
        public int IsPC { get; set; }

        /// <summary>
        /// Gain factor read and written through DrawerSeismicSection.Times; new instances start at
        /// 1.3.
        /// </summary>
        [XmlAttribute]
        public double Times { get; set; } = 1.3;

    }


}
