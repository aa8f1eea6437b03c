using EltaVik.SigmaDrawerStyle.Converter;
using SigmaDrawerElement;

namespace EltaVik.SigmaDrawerElement.Converter
{
    /// <summary>
    /// The solid modes of a seismic section by name. Popular and RedYellow share the view of
    /// RedGreen and RedBlue, so they read back as those.
    /// </summary>
    public class SectionDisplayTypeConvert : EnumConverter<SectionViewMode>
    {
        protected override Dictionary<SectionViewMode, string> CreateMaps()
        {
            return new Dictionary<SectionViewMode, string>
            {
                { SectionViewMode.Black, "黑色" },
                { SectionViewMode.Red, "红色" },
                { SectionViewMode.Blue, "蓝色" },
                { SectionViewMode.Green, "绿色" },
                { SectionViewMode.Yellow, "黄色" },
                { SectionViewMode.RedGreen, "红绿" },
                { SectionViewMode.RedBlue, "红蓝" },
                { SectionViewMode.Popular, "流行色" },
                { SectionViewMode.RedYellow, "红黄" },
            };
        }
    }
}
