/*
 * Describes a group drawing element. Its bounding rectangle is written to XML as comma-separated
 * text in a Range element and parsed back into a RectangleD when read. MapRange is shown read-only
 * in the property grid, and Flags is hidden from it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using EltaVikDrawLib;
using SigmaDrawerStyle;

namespace SigmaDrawerElement
{
    [TypeConverter(typeof(PropertySorter))]
    public class DrawerGroup : ElementBase
    {
        public DrawerGroup() 
        {
            ElementType = DrawElementType.Group; 
        }
        [Browsable(false)]
        [XmlAttribute("Flags")]
        public int Flags
        {
            get;set;
        }

        [Category("基础属性")]
        [DisplayName("数据范围")]
        [ReadOnly(true)]
        [PropertyOrderAttribute(2)]
        [XmlElement("MapRange")]
        public string MapRange
        {
            get;set;
        }

        [Browsable(false)]
        [XmlElement("Range")]
        public string RangeProxy
        { 
            // Text order is Left, Top, Right, Bottom, the same order FromLTRB reads back, with a
            // decimal point whatever the culture.
            get => FormattableString.Invariant($"{Range.Left}, {Range.Top}, {Range.Right}, {Range.Bottom}");
            // Text that has fewer than four numbers or fails to parse leaves Range unchanged. Any
            // exception is swallowed, including the one from a null value. Numbers after the
            // fourth are ignored, so "1, 2, 3, 4, 5" gives left 1, top 2, right 3 and bottom 4.
            set
            {
                try
                {
                    double[] paraArray = value.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                    if (paraArray.Length >= 4)
                    {
                        Range = RectangleD.FromLTRB(paraArray[0], paraArray[1], paraArray[2], paraArray[3]);
                    }
                }
                catch(Exception )
                { 
                }
            } 
        }
        /// <summary>
        /// Range is excluded from XML and reaches it only through RangeProxy.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public RectangleD Range { get; set; }
    }
}
