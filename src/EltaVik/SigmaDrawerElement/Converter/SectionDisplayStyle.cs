/*
 * Display modes for a seismic section, coded 0 to 6 as consecutive numbers rather than independent
 * bits. SECTION_VIEW_WIGGLE is the value 0.
 */
using System;

namespace EltaVik.SigmaDrawerElement.Converter
{
    public enum SectionDisplayStyle
    {
        SECTION_VIEW_WIGGLE = 0,    //默认进入
        SECTION_VIEW_POSITIVE_FILL = 0x01, //线性填充 （限制 <=1.0）
        SECTION_VIEW_NEGATIVE_FILL = 0x02, //限制 >=0.0
        SECTION_VIEW_VARIABLE_DENSITY = 0x03,        //密度填充 （限制：1.0<x<-1.0）
        SECTION_VIEW_VARIABLE_DENSITY_WIGGLE = 0x04, //密度填充+偏移线
        SECTION_VIEW_VARIABLE_DENSITY_POSITIVE = 0x05, //密度填充+线性填充>=0
        SECTION_VIEW_VARIABLE_DENSITY_NEGATIVE = 0x06, //密度填充+线性填充<=0
    }
}
