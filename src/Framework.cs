/*
 * Declares the style enums that the converters label. Most are bit flags with an ALL member that
 * ORs a group; for example, ArcStyle.DrawTypeAll 0x38 is 0x08 | 0x10 | 0x20. The [Serializable]
 * enums with Chinese member names are plain two-choice modes numbered 0 and 1.
 */
using System;

namespace SigmaDrawerElement
{
public enum ArcStyle
{
    DrawTypeArc = 0x00000008,
    DrawTypeChord = 0x00000010,
    DrawTypePie = 0x00000020,
    DrawTypeAll = 0x00000038
}

public enum EllipseStyle
{
    ELLIPSE_WIDTH_CENTER = 0x0001,
    ELLIPSE_WIDTH_OUTTER = 0x0002,
    ELLIPSE_WIDTH_INNER = 0x0004,
    ELLIPSE_WIDTH_ALL = 0x0007
}
[Serializable]
public enum FaultModeEnum
{
    插值,
    挖空
}

/// <summary>
/// Each member is a distinct single bit, so any of them can be ORed together.
/// </summary>
public enum FrameStyle
{
    COORDINATE_LEFT_BOTTOM = 1,
    COORDINATE_CENTER = 2,
    modeStrech = 4,
    modeCenter = 8,
    FRAME_BLACK_LINE = 0x00000100,
    INSERT_DRAW_PLUS = 0x00000800,
    INSERT_DRAW_CIRCLE = 0x00001000,
    INSERT_DRAW_ASTERISK = 0x00002000,
    INSERT_DRAW_CROSS = 0x00004000,
    INSERT_DRAW_DOT = 0x00008000,
    INSERT_DRAW_H_LINE = 0x00010000,
    INSERT_DRAW_V_LINE = 0x00020000
}

public enum GridDisplayStyle
{
    showLine = 0x0010,
    showCrossPoint = 0x0020,
    showNull = 0x0040
}

public enum GridTextStyle
{
    textGeography = 0x00000100,
    textMath = 0x00000200,
    textGeography1 = 0x00000400,
    textGeography2 = 0x00000800,
    textMathHor = 0x00020000,
    /// <summary>
    /// textAll 0x20F00 covers the four text bits from 0x100 to 0x800 plus textMathHor 0x20000.
    /// </summary>
    textAll = 0x00020f00
}

public enum GridingStyle
{
    markLeft = 0x0001,
    markTop = 0x0002,
    markRight = 0x0004,
    markBottom = 0x0008,
    markAllSide = 0x000F,
    markLeftTop = 0x0003,
    markTopRight = 0x0006,
    markRightBottom = 0x000C,
    markBottomLeft = 0x0009,
    /// <summary>
    /// The display flags sit above the side bits, so they combine with a side mask; for example,
    /// markAllSide | showText gives 0x200F.
    /// </summary>
    showInFrame = 0x00001000,
    showText = 0x00002000,
    showOutFrame = 0x00004000
}
[Serializable]
public enum LightModeEnum
{
    相机光,
    方向光
}

/// <summary>
/// Holds several flag sets in one enum: mesh content bits, transparency bits, derivative bits from
/// 0x10 to 0x400, and ruler bits. IMAGE_TRANSPARENT_ZERO and MESH_DIFFERENTIAL_NONE both equal 0.
/// </summary>
public enum MeshAlphaType
{
    MESH_TEXT = 0x00000001,
    MESH_DFG = 0x00000002,
    MESH_FXY = 0x00000004,
    MESH_FUN_2D = 0x00000008,
    IMAGE_TRANSPARENT_ZERO = 0x00000000,
    IMAGE_TRANSPARENT_AND = 0x00020000,
    IMAGE_TRANSPARENT_ALPHA = 0x00004000,
    IMAGE_TRANSPARENT_COLOR = 0x00008000,
    IMAGE_TRANSPARENT_ALL = 0x0002c000,
    MESH_DIFFERENTIAL_NONE = 0x00000000,
    MESH_DIFFERENTIAL_X = 0x00000010,
    MESH_DIFFERENTIAL_Y = 0x00000020,
    MESH_DIFFERENTIAL_XY = 0x00000040,
    MESH_DIFFERENTIAL_X2 = 0x00000100,
    MESH_DIFFERENTIAL_Y2 = 0x00000200,
    MESH_DIFFERENTIAL_XY2 = 0x00000400,
    MESH_DIFFERENTIAL_ALL = 0x00000770,
    MESH_DRAW_RULER = 0x00001000,
    MESH_UPDATE_RULER = 0x00002000,
    MESH_SERIALIZE_RULER = 0x00010000,
    /// <summary>
    /// MESH_STYLE_ALL 0x13001 is MESH_TEXT plus the three ruler bits; it does not include MESH_DFG,
    /// MESH_FXY or MESH_FUN_2D.
    /// </summary>
    MESH_STYLE_ALL = 0x00013001
}
[Serializable]
public enum MeshEdgeModeEnum
{
    平移,
    水平
}

public enum MeshRulerIdea
{
    COLOR_RULER_V_SMOOTH = 0x0001,
    COLOR_RULER_V_GRID = 0x0002,
    COLOR_RULER_H_SMOOTH = 0x0004,
    COLOR_RULER_H_GRID = 0x0008,
    /// <summary>
    /// COLOR_RULER_HV_ALL 0xF covers the four layouts. COLOR_RULER_REVERSAL 0x10 lies outside that
    /// mask and can be ORed with any layout.
    /// </summary>
    COLOR_RULER_HV_ALL = 0x0000f,
    COLOR_RULER_REVERSAL = 0x000010
}

public enum ProportionStyle
{
    styleSimple = 0x00001000,
    styleContemporaneity = 0x00002000,
    stylePopular = 0x00004000,
    styleAll = 0x00007000,
}
public enum SectionStyle
{
    SECTION_DISPLAY_FAST = 0x0001,
    SECTION_DISPLAY_SLOW = 0x0002,
    SECTION_READ_DEFAULT = 0x0004,
    SECTION_READ_LOADALL = 0x0008,
    SECTION_ONLY_REFLASH = 0x0010,
    SECTION_UNIFORM_MAX = 0x0020,
    SECTION_UNIFORM_RMS = 0x0040,
    SECTION_UNIFORM_MEAN = 0x0080,
    /// <summary>
    /// SECTION_UNIFORM_ALL 0xE0 ORs the three uniform bits, and SECTION_VIEW_ALL 0xF00 ORs the four
    /// view bits.
    /// </summary>
    SECTION_UNIFORM_ALL = 0x00E0,
    SECTION_VIEW_WIGGLE = 0x0100,
    SECTION_VIEW_POSITIVE_FILL = 0x0200,
    SECTION_VIEW_NEGATIVE_FILL = 0x0400,
    SECTION_VIEW_VARIABLE_DENSITY = 0x0800,
    SECTION_VIEW_ALL = 0x0F00
}
/// <summary>
/// Solid modes of a seismic section, numbered in order, and the view flags that Base.Flag holds
/// for them in the bits above SectionStyle's (ViewMask).
/// </summary>
public enum SectionViewMode
{
    /// <summary>
    /// Black through RedYellow are numbered 0 to 8. The View flags are single bits from 0x1000 to
    /// 0x40000, and ViewMask 0x7F000 ORs all seven of them. Popular and RedYellow have no View
    /// flag.
    /// </summary>
    Black,
    Red,
    Blue,
    Green,
    Yellow,
    RedGreen,
    RedBlue,
    Popular,
    RedYellow,
    ViewBlack = 0x1000,
    ViewRed = 0x2000,
    ViewBlue = 0x4000,
    ViewGreen = 0x8000,
    ViewYellow = 0x10000,
    ViewRedGreen = 0x20000,
    ViewRedBlue = 0x40000,
    ViewMask = 0x7F000
}
[Serializable]
public enum WellModeEnum
{
    平面,
    井柱
}
}

namespace SigmaDrawerElement.Converter
{
public enum RulerLabelType
{
    RULER_LABEL_AVERAGE = 0,
    RULER_LABEL_INTERVAL,
    RULER_LABEL_CUSTOM
}
}
