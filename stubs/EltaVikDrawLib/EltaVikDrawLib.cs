// Stand-in for EltaVikDrawLib, the managed library of the drawing engine, which can't be had here.
// It holds only what the element project calls.
namespace EltaVikDrawLib
{
    public enum DrawElementType
    {
        None,
        Point,
        PointTwoName,
        PointCrossName,
        DrawXYZ,
        Pline,
        SURF,
        DrawTEXT,
        Ellipse,
        Arc,
        Circle,
        Proportion,
        Frame,
        FrameGrid,
        FrameNet,
        Donut,
        Section,
        DrawWELLGROUP,
        Group
    }

    public enum LineType
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot
    }

    public static class Constants
    {
        /// <summary>
        /// The line type named by the text; null, empty or unknown text gives the solid line.
        /// </summary>
        public static LineType ParseLineType(string text)
        {
            return Enum.TryParse(text, true, out LineType type) && Enum.IsDefined(typeof(LineType), type) ? type : LineType.Solid;
        }
    }

    public struct RectangleD
    {
        public RectangleD(double x, double y, double width, double height)
        {
            Left = x;
            Top = y;
            Right = x + width;
            Bottom = y + height;
        }

        public static RectangleD FromLTRB(double left, double top, double right, double bottom)
        {
            return new RectangleD(left, top, right - left, bottom - top);
        }

        public double Left { get; }

        public double Top { get; }

        public double Right { get; }

        public double Bottom { get; }
    }

    public static class MemoryDrawTool
    {
    }

    /// <summary>
    /// A section's data block.
    /// </summary>
    public class BinaryBlock
    {
    }
}
