namespace EltaVik.SigmaDrawerStyle.Converter
{
    /// <summary>
    /// Horizontal alignment of the scale bar text, bits 0x7 of its style.
    /// </summary>
    public class AlignHorizionConverter : EnumConverter<int>
    {
        protected override Dictionary<int, string> CreateMaps()
        {
            return new Dictionary<int, string>
            {
                { 0x1, "左对齐" },
                { 0x2, "居中" },
                { 0x4, "右对齐" },
            };
        }
    }

    /// <summary>
    /// Horizontal alignment of text lines, bits 0x70000 of the text style; 0x10000 is the default.
    /// </summary>
    public class AlignHorizionMultConverter : EnumConverter<int>
    {
        protected override Dictionary<int, string> CreateMaps()
        {
            return new Dictionary<int, string>
            {
                { 0x10000, "左对齐" },
                { 0x20000, "居中" },
                { 0x40000, "右对齐" },
            };
        }
    }

    /// <summary>
    /// Vertical alignment of text, bits 0x38 of the text style.
    /// </summary>
    public class AlignVerticalConverter : EnumConverter<int>
    {
        protected override Dictionary<int, string> CreateMaps()
        {
            return new Dictionary<int, string>
            {
                { 0x08, "上对齐" },
                { 0x10, "居中" },
                { 0x20, "下对齐" },
            };
        }
    }

    /// <summary>
    /// Text border, bits 0x3C0 of the text style. 704 and 832 share their names with 640 and 576,
    /// so the list offers each name once.
    /// </summary>
    public class BorderTypeConverter : EnumConverter<int>
    {
        protected override Dictionary<int, string> CreateMaps()
        {
            return new Dictionary<int, string>
            {
                { 0, "无边框" },
                { 256, "实心长方形" },
                { 384, "空心椭圆" },
                { 512, "实心椭圆" },
                { 640, "空心长方形" },
                { 320, "斜线长方形加空心椭圆" },
                { 448, "斜线长方形加实心椭圆" },
                { 576, "斜线长方形" },
                { 704, "空心长方形" },
                { 832, "斜线长方形" },
            };
        }
    }
}
