/*
 * Holds a font in the shape of the native LOGFONT so that Font.ToLogFont can fill it, and writes
 * each field as an XML attribute. LogFontConverter goes from Font to LogFont through ToLogFont,
 * and back by building a Font from the face name, the absolute height in pixels and the style
 * flags drawn from the weight and the three byte flags.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace EltaVik.SigmaDrawerStyle
{
    /// <summary>
    /// The fields of a Win32 LOGFONT, written as the attributes of a Font element.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public class LogFont
    {
        /// <summary>
        /// Sequential layout makes this class match the native structure field for field, so the
        /// order and sizes of these fields must stay as they are.
        /// </summary>
        [XmlAttribute("Height")]
        public int lfHeight;
        [XmlAttribute("Width")]
        public int lfWidth;
        [XmlAttribute("Escapement")]
        public int lfEscapement;
        [XmlAttribute("Orientation")]
        public int lfOrientation;
        [XmlAttribute("Weight")]
        public int lfWeight;
        [XmlAttribute("Italic")]
        public byte lfItalic;
        [XmlAttribute("Underline")]
        public byte lfUnderline;
        [XmlAttribute("StrikeOut")]
        public byte lfStrikeOut;
        [XmlAttribute("CharSet")]
        public byte lfCharSet;
        [XmlAttribute("OutPrecision")]
        public byte lfOutPrecision;
        [XmlAttribute("ClipPrecision")]
        public byte lfClipPrecision;
        [XmlAttribute("Quality")]
        public byte lfQuality;
        [XmlAttribute("PitchAndFamily")]
        public byte lfPitchAndFamily;
        /// <summary>
        /// SizeConst 32 is the fixed face name buffer of the native structure; a longer name is cut
        /// when marshalled.
        /// </summary>
        [XmlAttribute("FaceName")]
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;

        /// <summary>
        /// 宋体 of 12 pixels, normal weight.
        /// </summary>
        public static LogFont Default => new LogFont { lfHeight = -12, lfWeight = 400, lfCharSet = 134, lfFaceName = "宋体" };
    }

    public static class LogFontConverter
    {
        public static LogFont convert(Font font)
        {
            var logFont = new LogFont();
            font.ToLogFont(logFont);
            return logFont;
        }

        /// <summary>
        /// The font that a LogFont describes; its height counts pixels, as ToLogFont gives it.
        /// </summary>
        public static Font convert(LogFont logFont)
        {
            // A weight of 700 or more counts as bold, so 400 stays regular; FontStyle.Regular is
            // 0, so each false test adds nothing to the OR.
            var style = (logFont.lfWeight >= 700 ? FontStyle.Bold : FontStyle.Regular)
                | (logFont.lfItalic != 0 ? FontStyle.Italic : FontStyle.Regular)
                | (logFont.lfUnderline != 0 ? FontStyle.Underline : FontStyle.Regular)
                | (logFont.lfStrikeOut != 0 ? FontStyle.Strikeout : FontStyle.Regular);
            // Math.Abs turns the negative height of Default into a size, so -12 gives a 12-pixel
            // font; both signs give the same size here.
            return new Font(logFont.lfFaceName, Math.Abs(logFont.lfHeight), style, GraphicsUnit.Pixel);
        }
    }
}
