/*
 * Defines point elements that carry labels placed around the point instead of a single name.
 * DrawerPointTwoName has two labels, shown as numerator and denominator, and DrawerPointCrossName
 * extends it to four, one per quadrant. Name is replaced by a hidden, unserialized auto-property,
 * so in both classes it neither reads nor writes the Base name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using EltaVik;
using EltaVik.SigmaDrawerStyle;
using EltaVik.SigmaDrawerStyle.Converter;
using SigmaDrawerStyle;

namespace SigmaDrawerElement
{
    [TypeConverter(typeof(PropertySorter))]
    public class DrawerPointCrossName : DrawerPointTwoName
    {
        List<string> categorys = new List<string> { "基础属性", "数据", "其他", "杂项" };
        public DrawerPointCrossName()
        {
            ElementType = EltaVikDrawLib.DrawElementType.PointCrossName;
        }

        [Category("数据")]
        [DisplayName("第一象限")]
        [PropertyOrderAttribute(1)]
        [TypeConverter(typeof(LocationPropertyConvert))]
        public new LocationProperty Name1
        {
            // Redeclares the inherited label with new grid attributes but stores it in the base
            // class property, so both classes see the same value.
            get => base.Name1;
            set => base.Name1 = value;
        }

        [Category("数据")]
        [DisplayName("第二象限")]
        [PropertyOrderAttribute(2)]
        [TypeConverter(typeof(LocationPropertyConvert))]
        public new LocationProperty Name2
        {
            get => base.Name2;
            set => base.Name2 = value;
        }
        /// <summary>
        /// The third and fourth labels exist only on the four-label type.
        /// </summary>
        [Category("数据")]
        [DisplayName("第三象限")]
        [PropertyOrderAttribute(3)]
        [TypeConverter(typeof(LocationPropertyConvert))]
        public LocationProperty Name3 { get; set; }

        [Category("数据")]
        [DisplayName("第四象限")]
        [PropertyOrderAttribute(4)]
        [TypeConverter(typeof(LocationPropertyConvert))]
        public LocationProperty Name4 { get; set; }
    }

    public class DrawerPointTwoName : DrawerPoint
    {
        List<string> categorys = new List<string> { "基础属性", "数据", "其他", "杂项" };
        /// <summary>
        /// Overriding with an auto-property gives this class its own storage. A name set on these
        /// types never reaches Base.Name and raises no PropertyChanged.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override string Name { get; set; } = string.Empty;
        public DrawerPointTwoName()
        {
            ElementType = EltaVikDrawLib.DrawElementType.PointTwoName;
        }

        /// <summary>
        /// The leading tabs are invisible in the grid but sort before visible characters, which
        /// places this entry ahead of its alphabetical neighbours.
        /// </summary>
        [Category("数据")]
        [DisplayName("\t\t\t分子")]
        [TypeConverter(typeof(LocationPropertyConvert))]
        public LocationProperty Name1 { get; set; }

        [Category("数据")]
        [DisplayName("\t\t\t分母")]
        [TypeConverter(typeof(LocationPropertyConvert))]
        public LocationProperty Name2 { get; set; }
        [Browsable(false)]
        public string ColumnLength { get; set; }
    }
}
