/*
 * Models a point element whose name, coordinates and angle live in a DrawerPointBase. That object
 * is the only serialized part, written as the Base element, and the public properties forward to
 * it for the property grid. Name, X, Y and Z raise PropertyChanged only when the value actually
 * changes; Angle never notifies. A Z of -1e101 marks a missing elevation: it is the default,
 * ZDisplay shows it as empty text, and ZDisplay sets it for text it cannot parse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using EltaVik.SigmaDrawerStyle;
using SigmaDrawerStyle;

namespace SigmaDrawerElement
{
    [TypeConverter(typeof(PropertySorter))]
    public class DrawerPoint : ElementBase, INotifyPropertyChanged
    {
        List<string> categorys = new List<string> { "基础属性", "数据", "其他", "杂项" };
        [Browsable(false)]
        [XmlElement("Base")]
        public DrawerPointBase Base { get; set; } = new DrawerPointBase();

        public DrawerPoint()
        {
            ElementType = EltaVikDrawLib.DrawElementType.Point;
        }

        /// <summary>
        /// Sets ElementType through the parameterless constructor.
        /// </summary>
        public DrawerPoint(string name, double x, double y, double z = -1e101, double angle = 0)
            : this()
        {
            // These assignments go through the notifying setters, but no handler can be attached
            // yet, so no event reaches anyone. A z left at its default keeps the no-elevation
            // marker.
            Name = name;
            X = x;
            Y = y;
            Z = z;
            Angle = angle;
        }

        [XmlIgnore]
        [Category("数据")]
        [DisplayName("名字")]
        [PropertyOrderAttribute(0)]
        public override string Name
        {
            get => Base.Name;
            set
            {
                // The event is raised only on a real change, so assigning the same name again
                // stays silent.
                if (Base.Name != value)
                {
                    Base.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        [XmlIgnore]
        [Category("数据")]
        [DisplayName("X")]
        [PropertyOrderAttribute(1)]
        [TypeConverter(typeof(PropertyDoubleConverter))]
        public double X
        {
            get => Base.X;
            set
            {
                if (Base.X != value)
                {
                    Base.X = value;
                    OnPropertyChanged("X");
                }
            }
        }

        [XmlIgnore]
        [Category("数据")]
        [DisplayName("Y")]
        [PropertyOrderAttribute(2)]
        [TypeConverter(typeof(PropertyDoubleConverter))]
        public double Y
        { 
            get => Base.Y; 
            set
            {
                if (Base.Y != value)
                {
                    Base.Y = value;
                    OnPropertyChanged("Y");
                }
            }
        }
        /// <summary>
        /// Z is hidden from the grid; ZDisplay stands in for it under the same display name and
        /// order, so that a missing elevation can show as blank.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [Category("数据")]
        [DisplayName("Z")]
        [PropertyOrderAttribute(3)]
        [TypeConverter(typeof(PropertyDoubleConverter))]
        public double Z
        { 
            get => Base.Z;
            set
            {
                if (Base.Z != value)
                {
                    Base.Z = value;
                    OnPropertyChanged("Z");
                }
            }
        }
        [XmlIgnore]
        [Category("数据")]
        [DisplayName("Z")]
        [PropertyOrderAttribute(3)]
        public string ZDisplay
        {
            get
            {
                // This is an exact comparison with the marker. Any other Z, for example 12.5, is
                // formatted with the current culture.
                if(Z == -1e101)
                {
                    return string.Empty;
                }
                else
                {
                    return $"{Z}";
                }
            }
            set
            {
                // Parses with the current culture. Empty or non-numeric text, such as "" or "abc",
                // resets Z to the marker, so clearing the cell removes the elevation.
                if (double.TryParse(value, out var z))
                {
                    Z = z;
                }
                else
                {
                    Z = -1e101;
                }
            }
        }

        [XmlIgnore]
        [Category("数据")]
        [DisplayName("角度")]
        [PropertyOrderAttribute(4)]
        [TypeConverter(typeof(PropertyDoubleConverter))]
        public double Angle
        { 
            get => Base.Angle;
            set => Base.Angle = value;
        }

        /// <summary>
        /// Moves the point through the X and Y setters, so each axis that changes raises its own
        /// event. For example, Offset(2, 0) from (1, 1) gives (3, 1) and notifies only X.
        /// </summary>
        public void Offset(double dx, double dy)
        {
            X += dx;
            Y += dy;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Writes the keyword 3dPoint, then X,Y,Z, the angle and the name, formatted with the
        /// current culture. An unset Z is written as the marker value, so a point at (1, 2) named A
        /// with no elevation gives "3dPoint 1,2,-1E+101 0 A".
        /// </summary>
        public override string ToDfdString()
        {
            return $"3dPoint {X},{Y},{Z} {Angle} {Name}";
        }

        /// <summary>
        /// Copies the ElementBase state first, then name, coordinates and angle, through the
        /// target's setters. The target therefore raises PropertyChanged for each value that
        /// differs.
        /// </summary>
        public void CopyTo(DrawerPoint other)
        {
            if(other == null)
            {
                other = new DrawerPoint();
            }
            base.CopyTo(other);
            other.Name = Name;
            other.X = X;
            other.Y = Y;
            other.Z = Z;
            other.Angle = Angle;
        }
    }

    /// <summary>
    /// Holds the serialized point data as attributes of the Base element. Z starts at the -1e101
    /// marker, so a point read from XML without a Z attribute keeps no elevation.
    /// </summary>
    public class DrawerPointBase
    {
        [XmlAttribute]
        public string Name { get; set; }
        
        [XmlAttribute]
        public double X { get; set; }
        
        [XmlAttribute]
        public double Y { get; set; }
        
        [XmlAttribute]
        public double Angle { get; set; }

        [XmlAttribute]
        public double Z { get; set; } = -1e101;
    }
}
