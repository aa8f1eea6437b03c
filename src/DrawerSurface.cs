/*
 * Describes a surface element for a property grid and for XML serialization. Most properties the
 * grid shows are XmlIgnore views that read and write fields of three serialized objects. Other
 * holds the surface's flag bits, refinement count and transparent color. ColorRuler holds the
 * ruler's placement, range and options, and MeshColor holds the gradient stops. Flag properties
 * set or clear one bit or replace a masked group, leaving the other bits as they were. Lighting
 * values are clamped in their setters, and RangeZ, RulerRangeZ and Items keep the ruler range in
 * step with the data range and the gradient stops.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EltaVik.SigmaDrawerStyle;
using EltaVik.SigmaDrawerUtil;
using EltaVik.SigmaDrawerStyle.Converter;
using SigmaDrawerElement.Converter;
using EltaVik;
using System.Drawing.Design;
using EltaVikDrawLib;
using SigmaDrawerStyle;

namespace SigmaDrawerElement;

[TypeConverter(typeof(PropertySorter))]
public class DrawerSurface:ElementBase
{
    private List<string> categorys = new List<string>()
    {
        "基础属性",
        "曲面",
        "颜色标尺",
        "光照",
        "数据",
        "其他",
        "杂项",
    };
    /// <summary>
    /// Backing fields for the lighting properties; the setters clamp the first three, while the Z
    /// scale factor is stored as given.
    /// </summary>
    private float lightAzimuth;
    private float lightElevation;
    private float lightIntensity;
    private float zScaleFactor;

    /// <summary>
    /// Serialized holder of the surface flag word, refinement count and transparent color; it is
    /// hidden from the grid, which edits its fields through the XmlIgnore properties below.
    /// </summary>
    [Browsable(false)]
    [XmlElement("Other")]
    public SfOther Other
    {
        get;
        set;
    }=new SfOther();

    /// <summary>
    /// Created lazily by the RulerRangeZ getter; GenerateMesh reads its fields directly, so
    /// RulerRangeZ must have been read or set before that call.
    /// </summary>
    private ValueRange _RulerRangeZ;


    /// <summary>
    /// Data range, grid step and grid count; each getter replaces a null field with a default of 0
    /// and 100, and none of them is saved because their properties are XmlIgnore.
    /// </summary>
    private ValueRange _RangeZ=new ValueRange();
    private MeshStepRange _Step=new MeshStepRange();
    private MeshNumberRange _Num=new MeshNumberRange();

    /// <summary>
    /// Ruler settings saved as the ColorRuler element; the Ruler* properties and Point edit it from
    /// the grid.
    /// </summary>
    [XmlElement("ColorRuler")]
    [Browsable(false)]
    [TypeConverter(typeof(BaseExpandableConverter))]
    public SfColorRuler ColorRuler
    {
        get;
        set;
    }=new SfColorRuler();

    /// <summary>
    /// Holds the gradient stops that Items and SetColors copy in and out.
    /// </summary>
    [Browsable(false)]
    [XmlElement("MeshColor")]
    [TypeConverter(typeof(BaseExpandableConverter))]
    public SfMeshColor MeshColor
    {
        get;
        set;
    }= new SfMeshColor();

    /// <summary>
    /// Working list that the Items getter clears and refills from MeshColor.Items on every read.
    /// </summary>
    private GradientColors colorItems=new GradientColors();


    public DrawerSurface()
    {
        ElementType=DrawElementType.SURF;
    }

    [XmlIgnore]
    [Category("数据")]
    [DisplayName("名字")]
    [ReadOnly(true)]
    public override string Name 
    {
        get{return base.Name;}
        set{base.Name=value;}
    }
    /// <summary>
    /// The lighting properties carry no XmlIgnore, so XmlSerializer writes them as public
    /// read/write properties, and loading goes through the setters, so the clamping also applies to
    /// saved values.
    /// </summary>
    [Category("光照")]
    [DisplayName("启用")]
    [PropertyOrder(0)]
    [TypeConverter(typeof(YesNoConverter))]
    public bool LightEnable{get; set;}

    [Category("光照")]
    [DisplayName("水平照射角度(度)")]
    [PropertyOrder(1)]
    public float LightAzimuth
    {
        get
        {
            return lightAzimuth;
        }
        set
        {
            // Clamped into 0..360 without wrapping: 400 is stored as 360 and -10 as 0.
            lightAzimuth = GetValueInRange(value, 0, 360);
        }
    }

    [Category("光照")]
    [DisplayName("垂直照射角度(度)")]
    [PropertyOrder(2)]
    public float LightElevation
    {
        get
        {
            return lightElevation;
        }
        set
        {
            // Clamped into 0..90, so 120 is stored as 90.
            lightElevation = GetValueInRange(value, 0, 90);
        }
    }
    [Category("光照")]
    [DisplayName("环境光强度")]
    [PropertyOrder(3)]
    public float LightIntensity
    {
        get
        {
            return lightIntensity;
        }
        set
        {
            // Clamped into 0..1, so 1.5 is stored as 1.
            lightIntensity = GetValueInRange(value, 0, 1);
        }
    }
    [Category("光照")]
    [DisplayName("Z轴缩放因子")]
    [PropertyOrder(4)]
    public float ZScaleFactor
    {
        get
        {
            return zScaleFactor;
        }
        set
        {
            // Stored unclamped, unlike the three lighting values above.
            zScaleFactor = value;
        }
    }



    [XmlIgnore]
    [Category("曲面")]
    [DisplayName("加密次数")]
    [PropertyOrder(0)]
    public int OtherTimes
    {
        get
        {
            return Other.Times;
        }
        set
        {
            Other.Times=value;
        }
    }

    //自动按照数据范围设置标尺的数据范围
    [XmlIgnore]
    [Category("颜色标尺")]
    [DisplayName("自动设置")]
    [PropertyOrder(1)]
    [TypeConverter(typeof(YesNoConverter))]
    public bool AutoUpdate
    {
        get
        {
            // True when any bit of MESH_UPDATE_RULER is set in Other.Style; the setter sets or
            // clears only that flag.
            if((Other.Style&(int)MeshAlphaType.MESH_UPDATE_RULER)>0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        set
        {
            if(value)
            {
                Other.Style|=(int)MeshAlphaType.MESH_UPDATE_RULER;
            }else
            {
                Other.Style&=~(int)MeshAlphaType.MESH_UPDATE_RULER;
            }
        }
    }


    [XmlIgnore]
    [TypeConverter(typeof(MeshTransparentTypeConverter))]
    [PropertyOrder(2)]
    [Category("曲面")]
    [DisplayName("透明处理")]
    [ReadOnly(false)]
    public int OtherTransparentStyle
    {
        get
        {
            // Only the IMAGE_TRANSPARENT_ALL group is reported; the setter clears that whole group
            // first and then ORs the value in as given, so a new choice replaces the old one
            // instead of adding to it.
            return Other.Style&(int)MeshAlphaType.IMAGE_TRANSPARENT_ALL;
        }
        set
        {
            Other.Style&=~(int)MeshAlphaType.IMAGE_TRANSPARENT_ALL;
            Other.Style|=value;
        }
    }


    [Browsable(false)]
    [XmlIgnore]
    public int OtherAlpha
    {
        get
        {
            // Holds the color as the Win32 integer produced by ColorTranslator.ToWin32; the grid
            // edits it through TransparentColor.
            return Other.Alpha;
        }
        set
        {
            Other.Alpha=value;
        }
    }

    [XmlIgnore]
    [Category("曲面")]
    [DisplayName("透明色")]
    [ReadOnly(false)]
    [PropertyOrder(3)]
    [Editor(typeof(PropertyEditorColor),typeof(UITypeEditor))]
    public System.Drawing.Color TransparentColor
    {
        // A Win32 color carries no alpha, so the Color returned here is always opaque and any
        // alpha picked in the editor is dropped on set.
        get
        {
            //Win32格式 转 Framework
            return System.Drawing.ColorTranslator.FromWin32(OtherAlpha);
        }
        set
        {
            //Framework 转 Win32格式
            OtherAlpha=System.Drawing.ColorTranslator.ToWin32(value);
        }
    }



    [XmlIgnore]
    [TypeConverter(typeof(MeshDifferentialTypeConverter))]
    [Category("曲面")]
    [DisplayName("处理方式")]
    [PropertyOrder(4)]
    public int OtherDifferentialStyle
    {
        get
        {
            // Bits 0x770 hold the processing mode and are replaced as a group, like
            // OtherTransparentStyle.
            return Other.Style&(int)MeshAlphaType.MESH_DIFFERENTIAL_ALL;
        }
        set
        {

            Other.Style&=~(int)MeshAlphaType.MESH_DIFFERENTIAL_ALL;
            Other.Style|=value;
        }
    }


    [XmlIgnore]
    [Category("曲面")]
    [DisplayName("Z值范围")]
    [PropertyOrder(5)]
    [TypeConverter(typeof(PropertyRangeConvert))]
    public ValueRange RangeZ
    {
        get
        {
            // Falls back to 0..100 only if the field was set to null; otherwise the field starts
            // as new ValueRange().
            if(_RangeZ==null)
            {
                _RangeZ=new ValueRange(0,100);
            }
            return _RangeZ;
        }
        set
        {
            _RangeZ=value;
            _RangeZ.Zmin=value.Zmin;
            _RangeZ.Zmax=value.Zmax;
            // With auto-update on, the ruler range follows the data range; RulerRangeZ's setter
            // then pushes the values into ColorRuler.RangeZ for serialization. The ruler gets a
            // copy, so that ruler edits leave the data range alone.
            if(AutoUpdate)
            {
                RulerRangeZ=new ValueRange(_RangeZ.Zmin,_RangeZ.Zmax);
            }
        }
    }

    [XmlIgnore]
    [Category("曲面")]
    [DisplayName("网格间隔")]
    [ReadOnly(true)]
    [PropertyOrder(6)]

    public MeshStepRange MeshStep
    {
        get
        {
            if(_Step==null)
            {
                _Step=new MeshStepRange(0,100);
            }
            return _Step;
        }
        set
        {
            _Step=value;
            _Step.XStep=value.XStep;
            _Step.YStep=value.YStep;
        }
    }


    [XmlIgnore]
    [Category("曲面")]
    [DisplayName("网格数目")]
    [ReadOnly(true)]
    [PropertyOrder(7)]
    public MeshNumberRange MeshNum
    {
        get
        {
            if(_Num==null)
            {
                _Num=new MeshNumberRange(0,100);
            }
            return _Num;
        }
        set
        {
            _Num=value;
            _Num.XNum=value.XNum;
            _Num.YNum=value.YNum;
        }
    }
    #region ColorRuler

    [XmlIgnore]
    [Category("颜色标尺")]
    [DisplayName("显示标尺")]
    [PropertyOrder(0)]
    [TypeConverter(typeof(YesNoConverter))]
    public bool RulerShow
    {
        get
        {
            // Compared against the full flag value, so this is true only when every bit of
            // MESH_DRAW_RULER is set, whereas AutoUpdate accepts any overlapping bit.
            return (Other.Style&(int)MeshAlphaType.MESH_DRAW_RULER)==(int)MeshAlphaType.MESH_DRAW_RULER;
        }
        set
        {
            if(value)
            {
                Other.Style|=(int)MeshAlphaType.MESH_DRAW_RULER;
            }else
            {
                Other.Style&=~(int)MeshAlphaType.MESH_DRAW_RULER;
            }
        }
    }

    [XmlIgnore]
    [Category("颜色标尺")]
    [DisplayName("反转显示")]
    [PropertyOrder(2)]
    [TypeConverter(typeof(YesNoConverter))]
    [ReadOnly(false)]
    public bool RulerStyleReverse
    {
        get
        {
            // This flag lives in ColorRuler.Other.Style, the ruler's own serialized flag word, not
            // in the surface's Other.Style.
            return (ColorRuler.Other.Style&(int)MeshRulerIdea.COLOR_RULER_REVERSAL)==(int)MeshRulerIdea.COLOR_RULER_REVERSAL;
        }
        set
        {
            if(value)
            {
                ColorRuler.Other.Style|=(int)MeshRulerIdea.COLOR_RULER_REVERSAL;
            }else
            {
                ColorRuler.Other.Style&=~(int)MeshRulerIdea.COLOR_RULER_REVERSAL;
            }
        }
    }

    [XmlIgnore]
    [Browsable(false)]
    [Category("颜色标尺")]
    [DisplayName("显示方式")]
    [PropertyOrder(3)]
    [TypeConverter(typeof(MeshRulerIdeaConverter))]
    public int RulerStyle
    {
        get
        {
            // Hidden from the grid; it replaces the COLOR_RULER_HV_ALL group in the ruler's flags
            // the same way OtherTransparentStyle does for the surface.
            return ColorRuler.Other.Style&(int)MeshRulerIdea.COLOR_RULER_HV_ALL;
        }
        set
        {
            ColorRuler.Other.Style&=~(int)MeshRulerIdea.COLOR_RULER_HV_ALL;
            ColorRuler.Other.Style|=value;
        }
    }

    [XmlIgnore]
    [Category("颜色标尺")]
    [DisplayName("坐标")]
    [ReadOnly(false)]
    [PropertyOrder(4)]
    [TypeConverter(typeof(PropertyPointConvert))]
    public PropertyPoint Point
    {
        get
        {
            // Returns the ruler's own PropertyPoint, so edits to its X or Y reach
            // ColorRuler.Coordinate and the serialized Coordinate text directly.
            return ColorRuler.Coordinate.Point;
        }
        set
        {
            ColorRuler.Coordinate.Point=value;
        }
    }



    [XmlIgnore]
    [Category("颜色标尺")]
    [DisplayName("尺寸")]
    [ReadOnly(false)]
    [PropertyOrder(5)]
    [TypeConverter(typeof(PropertySizeConvert))]
    public System.Drawing.SizeF RulerSize
    {
        get
        {
            // SizeF is a struct, so a caller must assign a whole new size for a change to reach
            // ColorRuler.
            return ColorRuler.Coordinate.RulerSize;
        }
        set
        {
            ColorRuler.Coordinate.RulerSize=value;
        }
    }


    [XmlIgnore]
    [Category("颜色标尺")]
    [DisplayName("文字高度")]
    [ReadOnly(false)]
    [PropertyOrder(6)]
    public double RulerTextHeight
    {
        get
        {
            return ColorRuler.Other.TextHeight;
        }
        set
        {
            ColorRuler.Other.TextHeight=value;
        }
    }


    /// <summary>
    /// RefreshProperties.All makes the grid re-read every property after the label style changes.
    /// </summary>
    [XmlIgnore]
    [TypeConverter(typeof(RulerLabelTypeConverter))]
    [PropertyOrder(7)]
    [Category("颜色标尺")]
    [DisplayName("标注样式")]
    [ReadOnly(false)]
    [RefreshProperties(RefreshProperties.All)]
    public int RulerDataStyle
    {
        get
        {
            return ColorRuler.Other.RulerLabelVal;
        }
        set
        {
            ColorRuler.Other.RulerLabelVal=value;
        }
    }

    [XmlIgnore]
    [Category("颜色标尺")]
    [DisplayName("标注范围")]
    [ReadOnly(false)]
    [PropertyOrder(8)]
    [TypeConverter(typeof(PropertyRangeConvert))]
    public ValueRange RulerRangeZ
    {
        get
        {
            // Each read overwrites the cached range with ColorRuler.RangeZ, so a bound changed on
            // the returned object lasts only until the next read unless the object is assigned
            // back through the setter.
            if(_RulerRangeZ==null)
            {
                _RulerRangeZ=new ValueRange();
            }
            //将标尺值设置和数据值设置绑定
            if(ColorRuler.RangeZ!=null)
            {
                _RulerRangeZ.Zmin=ColorRuler.RangeZ.Zmin;
                _RulerRangeZ.Zmax=ColorRuler.RangeZ.Zmax;
            }
            return _RulerRangeZ;
        }
        set
        {
            // The setter keeps the passed object and copies only its bounds into
            // ColorRuler.RangeZ; the Delt step there is left as it was.
            _RulerRangeZ=value;
            ColorRuler.RangeZ.Zmin=_RulerRangeZ.Zmin;
            ColorRuler.RangeZ.Zmax=_RulerRangeZ.Zmax;
        }
    }
    [XmlIgnore]
    [Category("颜色标尺")]
    [DisplayName("个数")]
    [ReadOnly(false)]
    [PropertyOrder(9)]
    public int RulerNumber
    {
        get
        {
            return ColorRuler.Other.Number;
        }
        set
        {
            ColorRuler.Other.Number=value;
        }
    }
    [XmlIgnore]
    [Category("颜色标尺")]
    [DisplayName("保留小数位数")]
    [ReadOnly(false)]
    [PropertyOrder(10)]
    public int RulerDF
    {
        get
        {
            return ColorRuler.Other.DF;
        }
        set
        {
            ColorRuler.Other.DF=value;
        }
    }
    #endregion
    [Category("曲面")]
    [DisplayName("颜色")]
    [PropertyOrder(1)]
    [TypeConverter(typeof(BaseCollectionConverter))]
    [Editor("EltaVik.SigmaDrawerStyle.PropertyEditorGradientColor, SigmaDrawerStyle", typeof(UITypeEditor))]
    [XmlIgnore]
    public GradientColors Items
    {
        // Each read rebuilds the list from MeshColor.Items, so edits to the returned list are lost
        // on the next read unless they go back through the setter or SetColors.
        get
        {
            if(colorItems==null)
            {
                colorItems=new GradientColors();
            }
            else
            {
                colorItems.Clear();
            }
            colorItems.AddRange(MeshColor.Items);

            double zMin=RangeZ.Zmin;
            double zMax=RangeZ.Zmax;

            // Equal bounds give no span, so the range is taken from the stops instead: stops at Z
            // 0, 40 and 100 give 0..100.
            if(zMin==zMax)
            {
                CalculateRange(ref zMin,ref zMax);
            }
            // The chained assignment goes through the RulerRangeZ getter, so it writes only into
            // the cached _RulerRangeZ object and leaves ColorRuler.RangeZ unchanged.
            colorItems.ZMin=RulerRangeZ.Zmin=zMin;
            colorItems.ZMax=RulerRangeZ.Zmax=zMax;
            return colorItems;
        }
        set
        {
            // Keeps the passed list as colorItems, copies its stops into MeshColor.Items and its
            // ZMin and ZMax into the ruler range.
            colorItems=value;
            MeshColor.Items.CloneFrom(colorItems);
            ColorRuler.RangeZ.Zmin=colorItems.ZMin;
            ColorRuler.RangeZ.Zmax=colorItems.ZMax;
        }
    }

    /// <summary>
    /// Copies into the existing colorItems and from there into MeshColor.Items, which stays a list
    /// of its own: Items clears colorItems before it refills it from MeshColor.Items.
    /// </summary>
    public void SetColors(GradientColors colors)
    {
        colorItems.CloneFrom(colors);
        MeshColor.Items.CloneFrom(colorItems);
        ColorRuler.RangeZ.Zmin=colorItems.ZMin;
        ColorRuler.RangeZ.Zmax=colorItems.ZMax;
    }



    #region Private Method

    private void CalculateRange(ref double min,ref double max)
    {
        // The incoming values are ignored; both are replaced by the smallest and largest Z among
        // MeshColor.Items.
        min=MeshColor.Items.Min(r => r.Z);
        max=MeshColor.Items.Max(r => r.Z);
    }

    /// <summary>
    /// Rescales the stops linearly so the lowest Z maps to the ruler minimum and the highest to the
    /// ruler maximum: stops 0, 50 and 100 with a ruler range of 10..20 become 10, 15 and 20.
    /// </summary>
    private void GenerateMesh()
    {
        double targetMin=_RulerRangeZ.Zmin;
        double targetMax=_RulerRangeZ.Zmax;
        var items=Items;

        // Align
        GradientColors alignColors=new GradientColors();
        var itemMin=items.Min(r => r.Z);
        var itemMax=items.Max(r => r.Z);
        double itemDelt=targetMax-targetMin;
        foreach (var item in items)
        {
            // raio is the stop's fraction of the way from itemMin to itemMax, 0 at the lowest stop
            // and 1 at the highest.
            double raio=(item.Z-itemMin)/(itemMax-itemMin);
            item.Z=raio*itemDelt+targetMin;
            alignColors.Add(item);
        }
        Items.Clear();
        Items.AddRange(alignColors);
    }

    /// <summary>
    /// Clamps to the inclusive range [min, max]; NaN fails both comparisons and is returned
    /// unchanged.
    /// </summary>
    private float GetValueInRange(float value,float min,float max)
    {
        if(value<min)
        {
            return min;
        }
        else if(value>max)
        {
            return max;
        }
        else
        {
            return value;
        }
    }

    #endregion

    /// <summary>
    /// Serialized ruler settings: placement, value range and display options, edited through the
    /// Ruler* and Point properties of the outer class.
    /// </summary>
    [DisplayName("颜色标尺")]
    public class SfColorRuler
    {
        [XmlElement("Coordinate")]
        [TypeConverter(typeof(BaseExpandableConverter))]
        [ReadOnly(true)]
        public SfCoordinate Coordinate
        {
            get;
            set;
        } = new SfCoordinate();

        [XmlElement("RangeZ")]
        public SfcrRangeZ RangeZ
        {
            get;
            set;
        } = new SfcrRangeZ();

        [XmlElement("Other")]
        public SfcrOther Other
        {
            get;
            set;
        } = new SfcrOther();

        public class SfCoordinate
        {
            [XmlText]
            public string Text
            {
                get
                {
                    // Written as two corner points with the invariant culture, the second corner
                    // being Point plus RulerSize: point 10,20 with size 30 by 5 gives "10,20
                    // 40,25".
                    return FormattableString.Invariant($"{Point.X},{Point.Y} {Point.X + RulerSize.Width},{Point.Y + RulerSize.Height}");
                }
                set
                {
                    string[] result=value.Split(new[] { ",", " ", "\t" },StringSplitOptions.RemoveEmptyEntries);
                    if(result.Length==4)
                    {
                        Point.X=Convert.ToDouble(result[0],CultureInfo.InvariantCulture);
                        Point.Y=Convert.ToDouble(result[1],CultureInfo.InvariantCulture);
                        var x=Convert.ToDouble(result[2],CultureInfo.InvariantCulture);
                        var y=Convert.ToDouble(result[3],CultureInfo.InvariantCulture);
                        // The size is the second corner minus the first, so a second corner left
                        // of or above the point gives a negative width or height.
                        RulerSize=new System.Drawing.SizeF((float)(x-Point.X),(float)(y-Point.Y));
                    }
                }
            }

            /// <summary>
            /// Not written as XML on its own; it is saved inside Text.
            /// </summary>
            [XmlIgnore]
            public System.Drawing.SizeF RulerSize { get; set; }

            [XmlIgnore]
            public PropertyPoint Point { get; set; } = new PropertyPoint();
        }
        [TypeConverter(typeof(BaseExpandableConverter))]
        public class SfcrRangeZ
        {
            [DisplayName("\t\t" + "最小")]
            [XmlAttribute]
            public double Zmin { get; set; }

            [DisplayName("\t\t\t" + "最大")]
            [XmlAttribute]
            public double Zmax { get; set; }

            [DisplayName("\t" + "步长")]
            [XmlAttribute]
            public double Delt { get; set; }

            public override string ToString()
            {
                // Shows only the bounds, such as "0, 100", formatted with the current culture;
                // Delt is left out.
                return $"{Zmin}, {Zmax}";
            }
        }

        /// <summary>
        /// Ruler options saved as XML attributes; Style is the flag word that RulerStyleReverse and
        /// RulerStyle read and write.
        /// </summary>
        [TypeConverter(typeof(BaseExpandableConverter))]
        public class SfcrOther
        {
            [XmlAttribute]
            public double TextHeight { get; set; }

            [XmlAttribute]
            public int Style { get; set; }

            [XmlAttribute]
            public int Number { get; set; }

            [XmlAttribute]
            public int DF { get; set; }

            [XmlAttribute]
            public int RulerLabelVal { get; set; }
        }
    }
}
