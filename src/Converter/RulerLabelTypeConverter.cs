/*
 * Gives EnumConverter<RulerLabelType> the text for how ruler labels are placed: evenly spaced, at
 * the color interval values, or custom.
 */
using EltaVik.SigmaDrawerStyle.Converter;
using System;

using System.ComponentModel;
using System.Drawing.Design;



using System.Collections.Generic;

namespace SigmaDrawerElement.Converter
{
    public class RulerLabelTypeConverter : EnumConverter<RulerLabelType>
    {
        protected override Dictionary<RulerLabelType, string> CreateMaps()
        {
            // Every RulerLabelType member, numbered 0 to 2, has an entry here.
            return new Dictionary<RulerLabelType, string>
            {
                {RulerLabelType.RULER_LABEL_AVERAGE, "平均标注" },
                {RulerLabelType.RULER_LABEL_INTERVAL, "颜色区间值" },
                {RulerLabelType.RULER_LABEL_CUSTOM, "自定义" },

            };
        }
    }
}
