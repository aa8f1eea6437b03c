/*
 * Labels the image transparency modes of MeshAlphaType for EnumConverter: original, transparent
 * blend and transparent color.
 */
using EltaVik.SigmaDrawerStyle.Converter;
using System;

using System.ComponentModel;
using System.Drawing.Design;



using System.Collections.Generic;

namespace SigmaDrawerElement.Converter
{
    /// <summary>
    /// 枚举String类
    /// </summary>
    public class MeshTransparentTypeConverter : EnumConverter<MeshAlphaType>
    {
        protected override Dictionary<MeshAlphaType, string> CreateMaps()
        {
            // IMAGE_TRANSPARENT_ALPHA and IMAGE_TRANSPARENT_ALL are left out.
            // IMAGE_TRANSPARENT_ZERO is 0, which is also the value of MESH_DIFFERENTIAL_NONE.
            return new Dictionary<MeshAlphaType, string>
            {
                { MeshAlphaType.IMAGE_TRANSPARENT_ZERO, "原始" },
                { MeshAlphaType.IMAGE_TRANSPARENT_AND, "透明融合" },
                { MeshAlphaType.IMAGE_TRANSPARENT_COLOR, "透明颜色" },
            };
        }
    }
}
