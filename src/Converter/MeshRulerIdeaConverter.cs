/*
 * Gives EnumConverter<MeshRulerIdea> text for the color ruler layouts: vertical or horizontal,
 * each either smooth or divided into grid cells.
 */
using EltaVik.SigmaDrawerStyle.Converter;
using System;

using System.ComponentModel;
using System.Drawing.Design;



using System.Collections.Generic;

namespace SigmaDrawerElement.Converter
{
    public class MeshRulerIdeaConverter : EnumConverter<MeshRulerIdea>
    {
        protected override Dictionary<MeshRulerIdea, string> CreateMaps()
        {
            // COLOR_RULER_HV_ALL (0xF, all four layout bits) and COLOR_RULER_REVERSAL get no text.
            return new Dictionary<MeshRulerIdea, string>()
            {
                { MeshRulerIdea.COLOR_RULER_V_SMOOTH,"垂直平滑"},
                { MeshRulerIdea.COLOR_RULER_V_GRID,"垂直方格"},
                { MeshRulerIdea.COLOR_RULER_H_SMOOTH,"水平平滑"},
                { MeshRulerIdea.COLOR_RULER_H_GRID,"水平方格"},
            };
        }
    }
}
