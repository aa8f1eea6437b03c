/*
 * Describes a point element holding X, Y and Z in a DrawerXyzBase that is serialized as the "Base"
 * element. DrawerXyzBase writes the coordinates both as separate attributes and as one
 * invariant-culture "x,y,z" Value attribute, which it can also parse back. DrawerXyz passes its
 * grid properties through to Base and uses Z as its name.
 */
using EltaVik;
using EltaVik.SigmaDrawerStyle;
using EltaVikDrawLib;
using SigmaDrawerStyle;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Xml.Serialization;
using static EltaVikDrawLib.MemoryDrawTool;

namespace SigmaDrawerElement;

/// <summary>
/// xyz对象
/// </summary>
public class DrawerXyz : ElementBase
{
    [Browsable(false)]
    [XmlElement("Base")]
    public DrawerXyzBase Base { get; set; } = new DrawerXyzBase();

    public DrawerXyz()
    {
        ElementType = DrawElementType.DrawXYZ;
    }

    [XmlIgnore]
    [Category("\t数据")]
    [DisplayName("X")]
    public double X
    {
        get
        {
            return Base.X;
        }
        set
        {
            Base.X = value;
        }
    }

    [XmlIgnore]
    [Category("\t数据")]
    [DisplayName("Y")]
    public double Y
    {
        get
        {
            return Base.Y;
        }
        set
        {
            Base.Y = value;
        }
    }

    [XmlIgnore]
    [Category("\t数据")]
    [DisplayName("Z")]
    public double Z
    {
        get
        {
            return Base.Z;
        }
        set
        {
            Base.Z = value;
        }
    }

    public override string Name
    {
        get
        {
            // Only the getter is overridden, so a name stored through the base setter is never
            // read back here. The Z text uses the current culture.
            return Base.Z.ToString();
        }
    }
}

public class DrawerXyzBase
{
    [XmlAttribute("Value")]
    public string DataValue
    {
        get
        {
            // Written in the form "x,y,z", with a decimal point whatever the culture.
            return FormattableString.Invariant($"{X},{Y},{Z}");
        }
        set
        {
            // Null or empty text leaves the coordinates unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            var values = value.Split(',');
            // Fewer than three parts also leaves them unchanged, and parts after the third are
            // ignored.
            if (values.Length < 3)
            {
                return;
            }

            X = Convert.ToDouble(values[0], CultureInfo.InvariantCulture);
            Y = Convert.ToDouble(values[1], CultureInfo.InvariantCulture);
            Z = Convert.ToDouble(values[2], CultureInfo.InvariantCulture);
        }
    }

    [XmlAttribute]
    public double X { get; set; }


    [XmlAttribute]
    public double Y { get; set; }

    [XmlAttribute]
    public double Z { get; set; }
}
