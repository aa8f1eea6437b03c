/*
 * Describes a ring-shaped drawing element whose geometry lives in a DonutBase holding a center
 * point and two radii, BR and ER, with the ring's width always equal to ER minus BR. The grid
 * properties R and Width translate between those stored radii and an editable radius plus width.
 * WidthStyle chooses whether R names the ER edge, the middle of the ring, or the BR edge. Color is
 * kept as a Win32 integer in ColorRef and shown through LineColor.
 */
using EltaVik.SigmaDrawerStyle;
using EltaVikDrawLib;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SigmaDrawerElement;

public class DrawerDonut : ElementBase
{
    [XmlElement("Base")]
    [Browsable(false)]
    public DonutBase BaseData { get; set; } = new DonutBase();

    [XmlAttribute("Color")]
    [Browsable(false)]
    public int ColorRef;

    /// <summary>
    /// Private, and its property is XmlIgnore, so the choice is never saved; new and deserialized
    /// donuts both start in the inner style.
    /// </summary>
    private int widthStyle = (int)EllipseStyle.ELLIPSE_WIDTH_INNER;

    public DrawerDonut()
    {
        this.ElementType = DrawElementType.Donut;
    }

    [XmlIgnore]
    [Category("	基本")]
    [DisplayName("	颜色")]
    public Color LineColor
    {
        get { return ColorTranslator.FromWin32(ColorRef); }
        set { ColorRef = ColorTranslator.ToWin32(value); }
    }

    [XmlIgnore]
    [Category("	基本")]
    [DisplayName("					圆心坐标")]
    public PropertyPoint Center
    {
        get
        {
            return BaseData.Center;
        }
        set
        {
            BaseData.Center = value;
        }
    }

    [XmlIgnore]
    [Category("	基本")]
    [DisplayName("				半径")]
    [TypeConverter(typeof(EltaVik.SigmaDrawerStyle.Converter.DoubleTrimConverter))]
    public double R
    {
        // With the inner style R is the ER edge; with the center style it is the midpoint, e.g. BR
        // 9 and ER 11 give 10; any other style value, the outer one included, yields BR.
        get
        {
            if (WidthStyle == (int)EllipseStyle.ELLIPSE_WIDTH_INNER)
            {
                return BaseData.ER;
            }
            else if (WidthStyle == (int)EllipseStyle.ELLIPSE_WIDTH_CENTER)
            {
                return (BaseData.BR + BaseData.ER) / 2.0;
            }
            else
            {
                return BaseData.BR;
            }
        }
        set
        {
            // Width is read before either radius changes, so the ring keeps its width: with width
            // 2 and R set to 10, inner gives ER 10 and BR 8, center gives ER 11 and BR 9, outer
            // gives BR 10 and ER 12.
            double w = Width;
            if (WidthStyle == (int)EllipseStyle.ELLIPSE_WIDTH_INNER)
            {
                BaseData.ER = value;
                BaseData.BR = BaseData.ER - w;
            }
            else if (widthStyle == (int)EllipseStyle.ELLIPSE_WIDTH_CENTER)
            {
                BaseData.ER = value + w * 0.5;
                BaseData.BR = value - w * 0.5;
            }
            else
            {
                BaseData.BR = value;
                BaseData.ER = value + w;
            }
        }
    }

    [XmlIgnore]
    [Category("	基本")]
    [DisplayName("			曲线宽度")]
    [TypeConverter(typeof(EltaVik.SigmaDrawerStyle.Converter.DoubleTrimConverter))]
    public double Width
    {
        get
        {
            return BaseData.ER - BaseData.BR;
        }
        set
        {
            // Center style keeps the midpoint fixed, outer keeps BR fixed, and every other style
            // keeps ER fixed; e.g. BR 8 and ER 10 set to width 4 in center style give BR 7 and ER
            // 11.
            if (widthStyle == (int)EllipseStyle.ELLIPSE_WIDTH_CENTER)
            {
                double middle = (BaseData.BR + BaseData.ER) / 2.0;
                BaseData.ER = middle + value / 2.0;
                BaseData.BR = middle - value / 2.0;
            }
            else if (widthStyle == (int)EllipseStyle.ELLIPSE_WIDTH_OUTTER)
            {
                BaseData.ER = BaseData.BR + value;
            }
            else
            {
                BaseData.BR = BaseData.ER - value;
            }
        }
    }

    [XmlIgnore]
    [Category("	基本")]
    [DisplayName("		宽度定位")]
    [TypeConverter(typeof(SigmaDrawerElement.Converter.EllipseStyleConverter))]
    public int WidthStyle
    {
        get
        {
            return this.widthStyle;
        }
        set
        {
            this.widthStyle = value;
        }
    }
}

public class DonutBase
{
    [XmlAttribute]
    public double X
    {
        get
        {
            return Center.X;
        }
        set
        {
            // Center is replaced by a new point that keeps the other coordinate, so the X and Y
            // attributes read from XML fill one point while Center itself is not serialized.
            Center = new PropertyPoint(value, Center.Y);
        }
    }

    [XmlAttribute]
    public double Y
    {
        get
        {
            return Center.Y;
        }
        set
        {
            Center = new PropertyPoint(Center.X, value);
        }
    }

    [XmlAttribute]
    public double Z { get; set; }

    [XmlAttribute]
    public double BR { get; set; }

    [XmlAttribute]
    public double ER { get; set; }

    [XmlIgnore]
    public PropertyPoint Center { get; set; } = new PropertyPoint();
}
