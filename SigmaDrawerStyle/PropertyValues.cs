/*
 * Small values that the grid edits through PropertyPartsConvert, and the XML shapes of a location
 * label and of a surface's colour stops. Each two-number constructor is the one that converter
 * calls to build a new value after an edit, so its parameter order must match the converter's part
 * list.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using EltaVik.SigmaDrawerUtil;

namespace EltaVik.SigmaDrawerStyle
{
    [Serializable]
    [TypeConverter(typeof(PropertyPointConvert))]
    public class PropertyPoint
    {
        public PropertyPoint()
        {
        }

        public PropertyPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    /// <summary>
    /// Its own converter makes the grid build a PropertyRadius after an edit; the point converter
    /// would build a PropertyPoint, which a PropertyRadius property cannot take.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyRadiusConvert))]
    public class PropertyRadius : PropertyPoint
    {
        public PropertyRadius()
        {
        }

        public PropertyRadius(double x, double y) : base(x, y)
        {
        }
    }

    [Serializable]
    public class ValueRange
    {
        public ValueRange()
        {
        }

        public ValueRange(double min, double max)
        {
            Zmin = min;
            Zmax = max;
        }

        public double Zmin { get; set; }

        public double Zmax { get; set; }
    }

    public class MeshStepRange
    {
        public MeshStepRange()
        {
        }

        public MeshStepRange(double x, double y)
        {
            XStep = x;
            YStep = y;
        }

        public double XStep { get; set; }

        public double YStep { get; set; }

        public override string ToString()
        {
            return $"{XStep}, {YStep}";
        }
    }

    public class MeshNumberRange
    {
        public MeshNumberRange()
        {
        }

        public MeshNumberRange(int x, int y)
        {
            XNum = x;
            YNum = y;
        }

        public int XNum { get; set; }

        public int YNum { get; set; }

        public override string ToString()
        {
            return $"{XNum}, {YNum}";
        }
    }

    /// <summary>
    /// A quadrant label of a point, written as the text of its element.
    /// </summary>
    public class LocationProperty
    {
        [XmlText]
        public string Text { get; set; }
    }

    /// <summary>
    /// The colour stops of a surface, written as the Item elements of MeshColor.
    /// </summary>
    [Serializable]
    public class SfMeshColor
    {
        /// <summary>
        /// XmlSerializer writes a list type by its items alone, so ZMin and ZMax are not part of
        /// the XML; each stop becomes an Item element directly inside this element, with no
        /// wrapper.
        /// </summary>
        [XmlElement("Item")]
        public GradientColors Items { get; set; } = new GradientColors();
    }
}
