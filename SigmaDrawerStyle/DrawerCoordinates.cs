using System.Globalization;
using System.Xml.Serialization;

namespace EltaVik.SigmaDrawerStyle
{
    internal static class DrawerNumbers
    {
        /// <summary>
        /// The numbers of a text whose parts are parted by commas, spaces or tabs.
        /// </summary>
        public static double[] Parse(string text, CultureInfo culture = null)
        {
            return text.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => Convert.ToDouble(s, culture ?? CultureInfo.CurrentCulture))
                .ToArray();
        }
    }

    public class DrawerRange
    {
        public double Left { get; set; }

        public double Right { get; set; }

        public double Bottom { get; set; }

        public double Top { get; set; }

        public override string ToString()
        {
            return $"{Left}, {Bottom}, {Right}, {Top}";
        }
    }

    /// <summary>
    /// A rectangle by its left-bottom and right-top corners, written as "left,bottom right,top".
    /// </summary>
    public class DrawerCoordinateLBTR
    {
        private readonly DrawerRange range = new DrawerRange();

        public void Create(double left, double right, double bottom, double top)
        {
            range.Left = left;
            range.Right = right;
            range.Bottom = bottom;
            range.Top = top;
        }

        /// <summary>
        /// The stored corners themselves, so that a part edited in the grid is kept.
        /// </summary>
        public DrawerRange RangeDelta => range;

        public SizeF SizeDelta => new SizeF((float)(range.Right - range.Left), (float)(range.Top - range.Bottom));

        [XmlText]
        public string Text
        {
            get => FormattableString.Invariant($"{range.Left},{range.Bottom} {range.Right},{range.Top}");
            set
            {
                // Text with other than four numbers leaves the corners as they are.
                double[] numbers = DrawerNumbers.Parse(value, CultureInfo.InvariantCulture);
                if (numbers.Length == 4)
                {
                    Create(numbers[0], numbers[2], numbers[1], numbers[3]);
                }
            }
        }
    }

    /// <summary>
    /// A point written as "x,y".
    /// </summary>
    public class DrawerCoordinateXY
    {
        [XmlIgnore]
        public double X { get; set; }

        [XmlIgnore]
        public double Y { get; set; }

        [XmlText]
        [System.ComponentModel.Browsable(false)]
        public string Text
        {
            get => FormattableString.Invariant($"{X},{Y}");
            set
            {
                double[] numbers = DrawerNumbers.Parse(value, CultureInfo.InvariantCulture);
                if (numbers.Length >= 2)
                {
                    X = numbers[0];
                    Y = numbers[1];
                }
            }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// A point written as "x,y,z".
    /// </summary>
    public class DrawerCoordinateXYZ
    {
        [XmlIgnore]
        public double X { get; set; }

        [XmlIgnore]
        public double Y { get; set; }

        [XmlIgnore]
        public double Z { get; set; }

        [XmlText]
        [System.ComponentModel.Browsable(false)]
        public string Text
        {
            get => FormattableString.Invariant($"{X},{Y},{Z}");
            set
            {
                double[] numbers = DrawerNumbers.Parse(value, CultureInfo.InvariantCulture);
                if (numbers.Length >= 3)
                {
                    X = numbers[0];
                    Y = numbers[1];
                    Z = numbers[2];
                }
            }
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
