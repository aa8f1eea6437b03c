/*
 * Labels the derivative options of MeshAlphaType for EnumConverter. The options are none, the
 * first-order partial derivatives in X, Y and XY, and the second-order ones in the same three
 * directions.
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
    public class MeshDifferentialTypeConverter : EnumConverter<MeshAlphaType>
    {
        /// <summary>
        /// Derivative choices, none among them; combined bits such as ALL are not offered.
        /// </summary>
        protected override Dictionary<MeshAlphaType, string> CreateMaps()
        {
            // MESH_DIFFERENTIAL_NONE is 0, the same value as IMAGE_TRANSPARENT_ZERO, so the
            // dictionary treats the two as one key. Here that key carries the text for no
            // derivative.
            return new Dictionary<MeshAlphaType, string>
            {
                { MeshAlphaType.MESH_DIFFERENTIAL_NONE, "无" },

                { MeshAlphaType.MESH_DIFFERENTIAL_X, "X方向一阶偏导" },
                { MeshAlphaType.MESH_DIFFERENTIAL_Y, "Y方向一阶偏导" },
                { MeshAlphaType.MESH_DIFFERENTIAL_XY, "XY方向一阶偏导" },
                { MeshAlphaType.MESH_DIFFERENTIAL_X2, "X方向二阶偏导" },
                { MeshAlphaType.MESH_DIFFERENTIAL_Y2, "Y方向二阶偏导" },
                { MeshAlphaType.MESH_DIFFERENTIAL_XY2, "XY方向二阶偏导" },
            };
        }
    }
}
