using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace EltaVik.SigmaDrawerUtil
{
    /// <summary>
    /// The colour stops of a colour ramp over the range ZMin to ZMax.
    /// </summary>
    [Serializable]
    public class GradientColors : List<GradientColorItem>
    {
        public double ZMin { get; set; }

        public double ZMax { get; set; }

        /// <summary>
        /// Copies the stops and the range of other; other may be this list itself.
        /// </summary>
        public void CloneFrom(GradientColors other)
        {
            var items = other.Select(item => new GradientColorItem { Z = item.Z, ColorRef = item.ColorRef }).ToList();
            Clear();
            AddRange(items);
            ZMin = other.ZMin;
            ZMax = other.ZMax;
        }
    }

    /// <summary>
    /// A colour stop: a Z value and its colour, written as a Win32 colour integer.
    /// </summary>
    [Serializable]
    public class GradientColorItem
    {
        [XmlAttribute]
        public double Z { get; set; }

        [XmlAttribute("Color")]
        [Browsable(false)]
        public int ColorRef { get; set; }

        [XmlIgnore]
        [DisplayName("颜色")]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        public Color Color
        {
            get => ColorTranslator.FromWin32(ColorRef);
            set => ColorRef = ColorTranslator.ToWin32(value);
        }

        public override string ToString()
        {
            return $"{Z}: {Color.R}, {Color.G}, {Color.B}";
        }
    }
}
