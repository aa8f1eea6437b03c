/*
 * Holds the display settings of a 3D surface scene and exposes them to a property grid and to XML
 * serialization. The settings cover background and vertical scaling, the bounding mesh, lighting
 * and material, well display, camera, line styling and the color legend. Most properties are plain
 * fields whose setters store a value only when it differs, with attributes that set the grid
 * group, label, order and editor. A few members are linked: the surface Z range, the legend range
 * held in ColorRuler.RangeZ and the color stops held in MeshColor feed one another through RangeZ,
 * RulerRangeZ, GridColorItems and SetColors. Well-type colors live in one collection that the grid
 * edits directly and that XML reads and writes as an array. InitWellTypeColors rebuilds that
 * collection from layer names, using WellTypeColorConfig colors where a name matches and random
 * ones elsewhere.
 */
using EltaVik;
using EltaVik.SigmaDrawerStyle;
using EltaVik.SigmaDrawerStyle.Converter;
using EltaVik.SigmaDrawerUtil;
using SigmaDrawerStyle;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace SigmaDrawerElement
{
    /// <summary>
    /// Marked for binary serialization; XML serialization goes through the public read/write
    /// properties, with XmlIgnore, XmlElement and XmlArray choosing what is written and under which
    /// name.
    /// </summary>
    [Serializable]
    public class VtkScene
    {
        /// <summary>
        /// Default background is black. This and the later simple properties share one pattern: the
        /// setter compares and assigns and raises no event, so a consumer sees a change only when
        /// it next reads the property.
        /// </summary>
        private Color backgroundColor = Color.Black;

        [Category("常规")]
        [DisplayName("背景颜色")]
        [ReadOnly(false)]
        [PropertyOrder(10)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set
            {
                if (backgroundColor != value)
                {
                    backgroundColor = value;
                }
            }
        }

        /// <summary>
        /// Vertical scale factor, default 10. Neither this setter nor ZMaxScale keeps ZScale at or
        /// below ZMaxScale, and no sign or range check is made here, so any limit rests with the
        /// code that reads them.
        /// </summary>
        double zScale = 10.0;

        [Category("常规")]
        [DisplayName("垂直比例")]
        [ReadOnly(false)]
        [PropertyOrder(20)]
        public double ZScale
        {
            get => zScale;
            set
            {
                if (zScale != value)
                {
                    zScale = value;
                }
            }
        }

        /// <summary>
        /// Upper bound for the vertical scale, default 100.
        /// </summary>
        double zMaxScale = 100.0;

        [Category("常规")]
        [DisplayName("最大垂直比例")]
        [ReadOnly(false)]
        [PropertyOrder(21)]
        public double ZMaxScale
        {
            get => zMaxScale;
            set
            {
                if (zMaxScale != value)
                {
                    zMaxScale = value;
                }
            }
        }

        /// <summary>
        /// The grid flag here and the grid-line flag at order 31 are stored independently; nothing
        /// in this class ties one to the other.
        /// </summary>
        bool showCoordinateGrid;


        [Category("常规")]
        [DisplayName("坐标网")]
        [ReadOnly(false)]
        [PropertyOrder(30)]
        [TypeConverter(typeof(YesNoConverter))]
        public bool ShowCoordinateGrid
        {
            get { return showCoordinateGrid; }
            set
            {
                if (showCoordinateGrid != value)
                {
                    showCoordinateGrid = value;
                }
            }
        }

        bool showCoordinateGridLine = true;

        [Category("常规")]
        [DisplayName("坐标网网格线")]
        [ReadOnly(false)]
        [PropertyOrder(31)]
        [TypeConverter(typeof(YesNoConverter))]
        public bool ShowCoordinateGridLine
        {
            get { return showCoordinateGridLine; }
            set
            {
                if (showCoordinateGridLine != value)
                {
                    showCoordinateGridLine = value;
                }
            }
        }

        /// <summary>
        /// Legend visibility flag, off by default; the legend's position and range live in
        /// ColorRuler and RulerRangeZ, not here.
        /// </summary>
        bool showScalarBar;

        [Category("常规")]
        [DisplayName("颜色标尺")]
        [ReadOnly(false)]
        [PropertyOrder(33)]
        [TypeConverter(typeof(YesNoConverter))]
        public bool ShowScalarBar
        {
            get { return showScalarBar; }
            set
            {
                if (showScalarBar != value)
                {
                    showScalarBar = value;
                }
            }
        }

        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value; the same holds for
        /// MeshEdgeMode and WellMode.
        /// </summary>
        private FaultModeEnum faultMode;

        [Category("常规")]
        [DisplayName("断面显示")]
        [ReadOnly(false)]
        [Browsable(true)]
        [PropertyOrder(34)]
        public FaultModeEnum FaultMode
        {
            get => faultMode;
            set
            {
                if (faultMode != value)
                {
                    faultMode = value;
                }
            }
        }

        bool singularValueFilterFlag;
        [Category("常规")]
        [DisplayName("面角度过滤")]
        [ReadOnly(false)]
        [PropertyOrder(35)]
        [TypeConverter(typeof(YesNoConverter))]
        public bool SingularValueFilterFlag
        {
            get { return singularValueFilterFlag; }
            set
            {
                if (singularValueFilterFlag != value)
                {
                    singularValueFilterFlag = value;
                }
            }
        }

        /// <summary>
        /// Threshold paired with SingularValueFilterFlag in the grid (orders 35 and 37), default
        /// 65; no range check is made, so negative or very large values are stored as given.
        /// </summary>
        int singularThreshold = 65;

        [Category("常规")]
        [DisplayName("面角度最大值")]
        [ReadOnly(false)]
        [PropertyOrder(37)]
        public int SingularThreshold
        {
            get { return singularThreshold; }
            set
            {
                if (singularThreshold != value)
                {
                    singularThreshold = value;
                }
            }
        }

        #region 包围盒
        /// <summary>
        /// Auto property with default 300: unlike its neighbours it has no change check, and as an
        /// int it can't hold fractional thicknesses.
        /// </summary>
        [Category("网格包围")]
        [DisplayName("垂向厚度")]
        [ReadOnly(false)]
        [Browsable(true)]
        [PropertyOrder(57)]
        public int Thickness { get; set; } = 300;

        /// <summary>
        /// Bounding-mesh group: ShowMeshEdge toggles it, while mode, color (default SeaGreen) and
        /// gradient flag are stored separately. PropertyOrder 51 to 58 sets their order in the
        /// grid, not declaration order, so Thickness at 57 sits between color and gradient.
        /// </summary>
        bool showMeshEdge = true;

        [Category("网格包围")]
        [DisplayName("网格包围")]
        [ReadOnly(false)]
        [PropertyOrder(51)]
        [TypeConverter(typeof(YesNoConverter))]
        public bool ShowMeshEdge
        {
            get { return showMeshEdge; }
            set
            {
                if (showMeshEdge != value)
                {
                    showMeshEdge = value;
                }
            }
        }

        private MeshEdgeModeEnum meshEdgeMode;
        [Category("网格包围")]
        [DisplayName("网格包围模式")]
        [ReadOnly(false)]
        [Browsable(true)]
        [PropertyOrder(53)]
        public MeshEdgeModeEnum MeshEdgeMode
        {
            get => meshEdgeMode;
            set
            {
                if (meshEdgeMode != value)
                {
                    meshEdgeMode = value;
                }
            }
        }

        private Color meshEdgeColor = Color.SeaGreen;
        [Category("网格包围")]
        [DisplayName("网格包围颜色")]
        [ReadOnly(false)]
        [PropertyOrder(55)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        public Color MeshEdgeColor
        {
            set
            {
                if (meshEdgeColor != value)
                {
                    meshEdgeColor = value;
                }
            }
            get => meshEdgeColor;
        }

        bool showMeshEdgeColorGradient;
        [Category("网格包围")]
        [DisplayName("网格包围颜色渐变")]
        [ReadOnly(false)]
        [PropertyOrder(58)]
        [TypeConverter(typeof(YesNoConverter))]
        public bool ShowMeshEdgeColorGradient
        {
            get { return showMeshEdgeColorGradient; }
            set
            {
                if (showMeshEdgeColorGradient != value)
                {
                    showMeshEdgeColorGradient = value;
                }
            }
        }
        #endregion

        #region 地面
        /// <summary>
        /// Holds the color stops that XML stores under MeshColor; GridColorItems and SetColors read
        /// and write its Items, and since this property is hidden the grid reaches the stops only
        /// through GridColorItems.
        /// </summary>
        [Browsable(false)]
        [XmlElement("MeshColor")]
        [TypeConverter(typeof(BaseExpandableConverter))]
        public SfMeshColor MeshColor { get; set; } = new SfMeshColor();

        /// <summary>
        /// Cache behind GridColorItems. NonSerialized keeps it out of binary serialization, and
        /// binary deserialization runs no field initializers, so it can be null afterwards; the
        /// GridColorItems getter recreates it in that case.
        /// </summary>
        [NonSerialized]
        GradientColors colorItems = new GradientColors();
        #endregion

        #region 灯光
        /// <summary>
        /// Light mode defaults to 方向光 rather than to the enum's zero value.
        /// </summary>
        private LightModeEnum lightMode = LightModeEnum.方向光;
        [Category("灯光")]
        [DisplayName("灯光模式")]
        [ReadOnly(false)]
        [Browsable(true)]
        [PropertyOrder(80)]
        public LightModeEnum LightMode
        {
            get => lightMode;
            set
            {
                if (lightMode != value)
                {
                    lightMode = value;
                }
            }
        }

        /// <summary>
        /// Light intensity, default 70, stored as an int with no range check.
        /// </summary>
        private int lightIntensity = 70;
        [Category("灯光")]
        [DisplayName("灯光强度")]
        [ReadOnly(false)]
        [Browsable(true)]
        [PropertyOrder(81)]
        public int LightIntensity
        {
            get => lightIntensity;
            set
            {
                if (lightIntensity != value)
                { lightIntensity = value; }
            }
        }

        private Color lightColor = Color.White;
        [Category("灯光")]
        [DisplayName("灯光颜色")]
        [ReadOnly(false)]
        [Browsable(true)]
        [PropertyOrder(83)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        [TypeConverter(typeof(PropertyColorIndicatorConvert))]
        public Color LightColor
        {
            get => lightColor;
            set
            {
                // Writes without a change check and also overwrites LightDiffusedCorlor and
                // LightSpecularColor, while LightAmbientColor is left alone. To keep different
                // diffuse or specular colors, assign them after LightColor.
                lightColor = value;
                LightDiffusedCorlor = value;
                LightSpecularColor = value;
            }
        }

        /// <summary>
        /// Default elevation -60 and azimuth -30; both are stored as given, with no wrapping or
        /// clamping to an angle range.
        /// </summary>
        private double lightElevation = -60;
        [Category("灯光")]
        [DisplayName("灯光仰角")]
        [ReadOnly(false)]
        [Browsable(true)]
        [PropertyOrder(85)]
        public double LightElevation
        {
            get => lightElevation;
            set
            {
                if (lightElevation != value)
                {
                    lightElevation = value;
                }
            }
        }

        private double lightAzimuth = -30;
        [Category("灯光")]
        [DisplayName("灯光方位角")]
        [ReadOnly(false)]
        [Browsable(true)]
        [PropertyOrder(87)]
        public double LightAzimuth
        {
            get => lightAzimuth;
            set
            {
                if (lightAzimuth != value)
                {
                    lightAzimuth = value;
                }
            }
        }

        private Color lightAmbientColor = Color.White;
        [Category("灯光")]
        [DisplayName("环境光颜色")]
        [ReadOnly(false)]
        [PropertyOrder(89)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        [TypeConverter(typeof(PropertyColorIndicatorConvert))]
        public Color LightAmbientColor
        {
            get => lightAmbientColor;
            set
            {
                if (lightAmbientColor != value)
                {
                    lightAmbientColor = value;
                }
            }
        }

        private Color lightDiffusedCorlor = Color.White;
        [Category("灯光")]
        [DisplayName("漫射光颜色")]
        [ReadOnly(false)]
        [PropertyOrder(91)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        [TypeConverter(typeof(PropertyColorIndicatorConvert))]
        public Color LightDiffusedCorlor
        {
            get => lightDiffusedCorlor;
            set
            {
                if (lightDiffusedCorlor != value)
                {
                    lightDiffusedCorlor = value;
                }
            }
        }

        private Color lightSpecularColor = Color.White;
        [Category("灯光")]
        [DisplayName("反射光颜色")]
        [ReadOnly(false)]
        [PropertyOrder(93)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        [TypeConverter(typeof(PropertyColorIndicatorConvert))]
        public Color LightSpecularColor
        {
            get => lightSpecularColor;
            set
            {
                // Compares through the property getter, which returns the same field, so it
                // behaves like the other setters.
                if (LightSpecularColor != value)
                {
                    lightSpecularColor = value;
                }
            }
        }

        /// <summary>
        /// Material group for rendered objects: each light component has a color and a coefficient.
        /// Ambient and diffuse coefficients are ints (defaults 10 and 80) while the specular one is
        /// a double (default 10); no range is enforced on any of them.
        /// </summary>
        private Color actorAmbientColor = Color.White;
        [Category("对象材质")]
        [DisplayName("环境光颜色")]
        [ReadOnly(false)]
        [PropertyOrder(110)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        [TypeConverter(typeof(PropertyColorIndicatorConvert))]
        public Color ActorAmbientColor
        {
            get => actorAmbientColor;
            set
            {
                if (actorAmbientColor != value)
                {
                    actorAmbientColor = value;
                }
            }
        }

        private int actorAmbient = 10;
        [Category("对象材质")]
        [DisplayName("环境光系数")]
        [ReadOnly(false)]
        [PropertyOrder(111)]
        public int ActorAmbient
        {
            get => actorAmbient;
            set
            {
                if (actorAmbient != value)
                {
                    actorAmbient = value;
                }
            }
        }

        private Color actorDiffusedColor = Color.White;
        [Category("对象材质")]
        [DisplayName("漫射光颜色")]
        [ReadOnly(false)]
        [PropertyOrder(120)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        [TypeConverter(typeof(PropertyColorIndicatorConvert))]
        public Color ActorDiffusedColor
        {
            get => actorDiffusedColor;
            set
            {
                if (actorDiffusedColor != value)
                {
                    actorDiffusedColor = value;
                }
            }
        }

        private int actorDiffused = 80;
        [Category("对象材质")]
        [DisplayName("漫射光系数")]
        [ReadOnly(false)]
        [PropertyOrder(121)]
        public int ActorDiffused
        {
            get => actorDiffused;
            set
            {
                if (actorDiffused != value)
                {
                    actorDiffused = value;
                }
            }
        }

        private Color actorSpecularColor = Color.White;
        [Category("对象材质")]
        [DisplayName("反射光颜色")]
        [ReadOnly(false)]
        [PropertyOrder(130)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        [TypeConverter(typeof(PropertyColorIndicatorConvert))]
        public Color ActorSpecularColor
        {
            get => actorSpecularColor;
            set
            {
                if (actorSpecularColor != value)
                {
                    actorSpecularColor = value;
                }
            }
        }

        private double actorSpecular = 10;
        [Category("对象材质")]
        [DisplayName("反射光系数")]
        [ReadOnly(false)]
        [PropertyOrder(131)]
        public double ActorSpecular
        {
            get => actorSpecular;
            set
            {
                if (actorSpecular != value)
                {
                    actorSpecular = value;
                }
            }
        }
        #endregion

        #region 井显示

        private WellModeEnum wellMode;

        [Category("井显示")]
        [DisplayName("显示模式")]
        [ReadOnly(false)]
        [Browsable(true)]
        [PropertyOrder(150)]
        public WellModeEnum WellMode
        {
            get => wellMode;
            set
            {
                if (wellMode != value)
                {
                    wellMode = value;
                }
            }
        }

        /// <summary>
        /// Well geometry defaults: column height 100, column radius 10, head radius 20; nothing
        /// here checks that values are positive or that the head is wider than the column.
        /// </summary>
        private double wellColumnHeight = 100;
        [Category("井显示")]
        [DisplayName("井柱高度")]
        [ReadOnly(false)]
        [PropertyOrder(151)]
        public double WellColumnHeight
        {
            get => wellColumnHeight;
            set
            {
                if (wellColumnHeight != value)
                {
                    wellColumnHeight = value;
                }
            }
        }

        private double wellColumnRadius = 10;
        [Category("井显示")]
        [DisplayName("井柱半径")]
        [ReadOnly(false)]
        [PropertyOrder(152)]
        public double WellColumnRadius
        {
            get => wellColumnRadius;
            set
            {
                if (wellColumnRadius != value)
                {
                    wellColumnRadius = value;
                }
            }
        }

        private double wellSymbolRadius = 20;
        [Category("井显示")]
        [DisplayName("井头半径")]
        [ReadOnly(false)]
        [PropertyOrder(153)]
        public double WellSymbolRadius
        {
            get => wellSymbolRadius;
            set
            {
                if (wellSymbolRadius != value)
                {
                    wellSymbolRadius = value;
                }
            }
        }


        /// <summary>
        /// Hidden from the grid by Browsable(false), unlike the name color below it, though both
        /// default to yellow.
        /// </summary>
        Color wellColumnColor = Color.Yellow;
        [Category("井显示")]
        [DisplayName("井柱颜色")]
        [ReadOnly(false)]
        [Browsable(false)]
        [PropertyOrder(155)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        public Color WellColumnColor
        {
            get => wellColumnColor;
            set
            {
                if (wellColumnColor != value)
                {
                    wellColumnColor = value;
                }
            }
        }

        Color wellColumnNameColor = Color.Yellow;
        [Category("井显示")]
        [DisplayName("井名颜色")]
        [ReadOnly(false)]
        [PropertyOrder(156)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        public Color WellColumnNameColor
        {
            get => wellColumnNameColor;
            set
            {
                if (wellColumnNameColor != value)
                {
                    wellColumnNameColor = value;
                }
            }
        }

        /// <summary>
        /// Name label size defaults to 15 and name gap to 10, both ints.
        /// </summary>
        private int wellColumnNameSize = 15;
        [Category("井显示")]
        [DisplayName("井名大小")]
        [ReadOnly(false)]
        [PropertyOrder(157)]
        public int WellColumnNameSize
        {
            get => wellColumnNameSize;
            set
            {
                if (wellColumnNameSize != value)
                {
                    wellColumnNameSize = value;
                }
            }
        }

        private int wellColumnNameGap = 10;
        [Category("井显示")]
        [DisplayName("井名间距")]
        [ReadOnly(false)]
        [PropertyOrder(158)]
        public int WellColumnNameGap
        {
            get => wellColumnNameGap;
            set
            {
                if (wellColumnNameGap != value)
                {
                    wellColumnNameGap = value;
                }
            }
        }

        /// <summary>
        /// On by default; unlike the other flags it has no YesNoConverter attribute, so the grid
        /// shows it with its default bool display.
        /// </summary>
        private bool wellColumnThrough = true;
        [Category("井显示")]
        [DisplayName("井柱穿透")]
        [ReadOnly(false)]
        [PropertyOrder(159)]
        public bool WellColumnThrough
        {
            get => wellColumnThrough;
            set
            {
                if (wellColumnThrough != value)
                {
                    wellColumnThrough = value;
                }
            }
        }

        /// <summary>
        /// Default well types 油井, 水井 and 气井 in red, blue and yellow. Each scene gets its own
        /// collection, which WellTypeColorArray's setter and InitWellTypeColors clear and refill in
        /// place.
        /// </summary>
        private WellTypeColorCollection wellTypeList = new WellTypeColorCollection()
        {
            new WellTypeColorItem("油井",Color.Red),
            new WellTypeColorItem("水井",Color.Blue),
            new WellTypeColorItem("气井",Color.Yellow)
        };

        /// <summary>
        /// Grid-edited view of the collection; XmlIgnore keeps it out of XML, where
        /// WellTypeColorArray stands for it. The setter replaces the reference, so later array
        /// reads and InitWellTypeColors work on the assigned collection.
        /// </summary>
        [Category("井显示")]
        [ReadOnly(false)]
        [PropertyOrder(170)]
        [DisplayName("井别颜色")]
        [TypeConverter(typeof(WellTypeColorCollectionConverter))]
        [XmlIgnore]
        public WellTypeColorCollection WellTypeColorList
        {
            get => wellTypeList;
            set
            {
                if (wellTypeList != value)
                {
                    wellTypeList = value;
                }
            }
        }

        /// <summary>
        /// WellTypeColorList in XML. The serializer hands a loaded array to the setter, so the
        /// saved types replace the default ones instead of being added after them.
        /// </summary>
        [XmlArray("WellTypeColorList")]
        [Browsable(false)]
        public WellTypeColorItem[] WellTypeColorArray
        {
            // Returns a new array on each read, so adding to or replacing entries in that array
            // leaves the collection unchanged.
            get => wellTypeList.ToArray();
            set
            {
                // An empty loaded array leaves the collection empty, so none of the default types
                // remain.
                wellTypeList.Clear();
                foreach (var item in value)
                {
                    wellTypeList.Add(item);
                }
            }
        }
        /// <summary>
        /// One generator per scene, so repeated InitWellTypeColors calls keep drawing new colors
        /// from the same sequence.
        /// </summary>
        Random random = new Random();
        /// <summary>
        /// Rebuilds WellTypeColorList with one entry per non-empty layer name, in input order. Each
        /// entry starts with a random color and takes the color of any WellTypeColorConfig entry
        /// whose Type equals the layer name, or, for names containing backslashes, its last
        /// segment. WellTypeColorConfig has no default value, so it has to be assigned before a
        /// call with any non-empty layer, since iterating a null collection throws.
        /// </summary>
        public void InitWellTypeColors(string[] layers)
        {
            // Clears the current list, defaults included, before adding; layers itself must not be
            // null, because the loop below iterates it.
            WellTypeColorList.Clear();
            foreach (string layer in layers)
            {
                // Each channel is drawn from 100 to 255 (Next's upper bound is exclusive), so
                // every channel of a random color is at least 100.
                int r = random.Next(100, 256);
                int g = random.Next(100, 256);
                int b = random.Next(100, 256);

                Color color = Color.FromArgb(r, g, b);
                WellTypeColorItem item = new WellTypeColorItem(layer, color);

                // The random draw happens before this check, so an empty or null name still uses
                // up three values; such names get no entry at all.
                if (string.IsNullOrEmpty(layer)) { continue; }

                // The loop doesn't stop at a match, so when several config entries match the same
                // layer the last one wins.
                foreach (WellTypeColorItem preColorItem in WellTypeColorConfig)
                {
                    // A runtime without the GB2312 code page (under Mono, one without its CJK
                    // code pages) throws here.
                    Encoding gb2312Encoding = Encoding.GetEncoding("GB2312");
                    // Encoding and decoding through GB2312 replaces characters that code page
                    // can't represent, so a Type containing such characters can't equal a layer
                    // name that keeps them.
                    byte[] preStrByte = gb2312Encoding.GetBytes(preColorItem.Type);
                    string preStr = gb2312Encoding.GetString(preStrByte);

                    // Example: layer 区块\层A\水井 splits into three segments and only 水井 is compared,
                    // so a config entry 水井 matches; a name made only of backslashes yields no
                    // segments, and the Length check skips it, keeping the random color.
                    if (layer.Contains("\\"))
                    {
                        string[] strs = layer.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                        if (strs.Length > 0 && strs[strs.Length - 1].Equals(preStr))
                        {
                            item.Value = preColorItem.Value;
                        }
                    }
                    else
                    {
                        // Names without a backslash are compared whole, with ordinal,
                        // case-sensitive Equals.
                        if (layer.Equals(preStr))
                        {
                            item.Value = preColorItem.Value;
                        }
                    }
                }

                // Duplicate layer names are not merged; each one adds its own entry.
                WellTypeColorList.Add(item);
            }
            // Set at the end of every call, even when layers is empty; nothing in this class
            // clears it.
            WellTypeColorsIsInitFlag = true;
        }

        [Browsable(false)]
        public bool WellTypeColorsIsInitFlag { get; set; }

        /// <summary>
        /// Preferred colors by type name, read only by InitWellTypeColors; null until assigned.
        /// </summary>
        [Browsable(false)]
        public BindingList<WellTypeColorItem> WellTypeColorConfig { get; set; }
        #endregion

        #region 相机
        /// <summary>
        /// Camera angles are hidden from the grid but still public read/write, so XML stores them;
        /// nothing here normalizes them.
        /// </summary>
        [Category("相机")]
        [DisplayName("水平方位角")]
        [ReadOnly(false)]
        [Browsable(false)]
        [PropertyOrder(560)]
        public double CameraHAngle { get; set; }

        [Category("相机")]
        [DisplayName("垂直仰角")]
        [ReadOnly(false)]
        [Browsable(false)]
        [PropertyOrder(570)]
        public double CameraVAngle { get; set; }
        #endregion

        #region 常规
        /// <summary>
        /// Hidden line and well-ring settings with defaults 2, black and 10; like the camera angles
        /// they persist without appearing in the grid.
        /// </summary>
        [Category("常规")]
        [DisplayName("线宽")]
        [ReadOnly(false)]
        [Browsable(false)]
        [PropertyOrder(571)]
        public int LineWidth { get; set; } = 2;

        [Category("常规")]
        [DisplayName("线颜色")]
        [ReadOnly(false)]
        [Browsable(false)]
        [PropertyOrder(572)]
        [Editor(typeof(PropertyEditorColor), typeof(UITypeEditor))]
        [TypeConverter(typeof(PropertyColorIndicatorConvert))]
        public Color LineColor { get; set; } = Color.Black;

        [Category("常规")]
        [DisplayName("井圈半径")]
        [ReadOnly(false)]
        [Browsable(false)]
        [PropertyOrder(573)]
        public double WellRadius { get; set; } = 10;

        [Category("常规")]
        [DisplayName("网格颜色")]
        [ReadOnly(false)]
        [Browsable(false)]
        [PropertyOrder(530)]
        [TypeConverter(typeof(BaseCollectionConverter))]
        [Editor("EltaVik.SigmaDrawerStyle.PropertyEditorGradientColor, SigmaDrawerStyle", typeof(UITypeEditor))]
        [XmlIgnore]
        public GradientColors GridColorItems
        {
            // Each read rebuilds the cached list from MeshColor.Items, stamps it with a Z range
            // and writes that range into ColorRuler.RangeZ, so reading this property resets any
            // legend range set through RulerRangeZ. The same list object comes back each time and
            // is cleared on the next read, so a reference kept across reads changes under the
            // caller.
            get
            {
                if (colorItems == null) { colorItems = new GradientColors(); }
                else { colorItems.Clear(); }
                colorItems.AddRange(MeshColor.Items);

                var min = RangeZ.Zmin;
                var max = RangeZ.Zmax;

                // A flat range falls back to the extremes of the stops' Z values. Example: RangeZ
                // 50..50 with stops at Z 5, 20 and 80 gives 5..80; with no stops the range stays
                // 50..50.
                if (min == max)
                {
                    CalculateRange(ref min, ref max);
                }

                // RangeZ itself is not updated, so a flat surface range stays flat while the list
                // and the legend use the fallback bounds.
                colorItems.ZMin = ColorRuler.RangeZ.Zmin = min;
                colorItems.ZMax = ColorRuler.RangeZ.Zmax = max;

                return colorItems;
            }
            set
            {
                // Keeps the caller's object as the cache. Because the next read clears and refills
                // this same object from MeshColor.Items, the caller's instance is overwritten
                // then.
                colorItems = value;
                MeshColor.Items.CloneFrom(colorItems);
                // Unlike the getter, the legend range here comes from the list's own ZMin and
                // ZMax, not from RangeZ.
                ColorRuler.RangeZ.Zmin = colorItems.ZMin;
                ColorRuler.RangeZ.Zmax = colorItems.ZMax;
            }
        }

        /// <summary>
        /// Copies the stops into the cached list and from there into MeshColor.Items, which stays a
        /// list of its own: GridColorItems clears the cached list before it refills it from
        /// MeshColor.Items.
        /// </summary>
        public void SetColors(GradientColors colors)
        {
            // The cache keeps its identity, so a caller holding the list from GridColorItems sees
            // the new stops.
            colorItems.CloneFrom(colors);
            MeshColor.Items.CloneFrom(colorItems);
            // The legend range follows colorItems.ZMin and ZMax after the copy; RangeZ is left as
            // it was.
            ColorRuler.RangeZ.Zmin = colorItems.ZMin;
            ColorRuler.RangeZ.Zmax = colorItems.ZMax;
        }
        #endregion

        #region 曲面
        [XmlIgnore]
        [Category("曲面")]
        [DisplayName("Z值范围")]
        [Browsable(false)]
        public ValueRange RangeZ
        {
            get
            {
                // The 0..100 range is created only if the field is null; the field initializer
                // supplies a parameterless ValueRange instead, so a new scene starts with that
                // object's defaults.
                if (rangeZ == null) { rangeZ = new ValueRange(0, 100); }
                return rangeZ;
            }
            set
            {
                // Copies into the existing object instead of replacing it, so anyone holding the
                // instance from the getter sees the new bounds. Example: setting RangeZ to 0..500
                // sets RulerRangeZ to a new 0..500 range, whose setter writes 0 and 500 into
                // ColorRuler.RangeZ.
                rangeZ.Zmin = value.Zmin;
                rangeZ.Zmax = value.Zmax;
                // Keeps the legend range in step with the surface Z range. The ruler gets a copy,
                // so that legend edits leave the surface Z range alone.
                RulerRangeZ = new ValueRange(rangeZ.Zmin, rangeZ.Zmax);
            }
        }

        ValueRange rangeZ = new ValueRange();
        #endregion

        /// <summary>
        /// Legend settings stored under the ColorRuler element: position text, Z range with step,
        /// and other values. Its RangeZ is where RangeZ, RulerRangeZ, GridColorItems and SetColors
        /// all meet.
        /// </summary>
        [XmlElement("ColorRuler")]
        [Browsable(false)]
        [TypeConverter(typeof(BaseExpandableConverter))]
        public SfColorRuler ColorRuler { get; set; } = new SfColorRuler();

        #region 颜色标尺
        /// <summary>
        /// Cache behind RulerRangeZ; its bounds are refreshed from ColorRuler.RangeZ on every read,
        /// so ColorRuler holds the values that count.
        /// </summary>
        ValueRange rulerRangeZ;

        [XmlIgnore]
        [Category("\t\t颜色标尺")]
        [DisplayName("标注范围")]
        [ReadOnly(false)]
        [PropertyOrder(577)]
        [TypeConverter(typeof(PropertyRangeConvert))]
        public ValueRange RulerRangeZ
        {
            // Returns the same object each time after copying the current ColorRuler bounds into
            // it; if ColorRuler.RangeZ is null the previous values come back unchanged.
            get
            {
                if (rulerRangeZ == null) { rulerRangeZ = new ValueRange(); }
                if (ColorRuler.RangeZ != null)
                {
                    rulerRangeZ.Zmin = ColorRuler.RangeZ.Zmin;
                    rulerRangeZ.Zmax = ColorRuler.RangeZ.Zmax;
                }

                return rulerRangeZ;
            }
            set
            {
                // Keeps the caller's object, then pushes its bounds into ColorRuler. Only Zmin and
                // Zmax move; Delt is left alone.
                rulerRangeZ = value;
                ColorRuler.RangeZ.Zmin = rulerRangeZ.Zmin;
                ColorRuler.RangeZ.Zmax = rulerRangeZ.Zmax;
            }
        }

        [Serializable]
        [DisplayName("颜色标尺")]
        public class SfColorRuler
        {
            /// <summary>
            /// Read-only in the grid; its position changes through Text or through code that sets
            /// Point and RulerSize.
            /// </summary>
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

            [Serializable]
            public class SfCoordinate
            {
                /// <summary>
                /// The only part of the coordinate that XML stores: Point and RulerSize are
                /// XmlIgnore and are rebuilt from this text on load.
                /// </summary>
                [XmlText]
                public string Text
                {
                    get
                    {
                        // Writes the point and then the opposite corner, in invariant culture so
                        // decimals use a dot. Example: Point (10, 20) with size 100 x 40 gives
                        // "10,20 110,60".
                        return FormattableString.Invariant($"{Point.X},{Point.Y} {Point.X + RulerSize.Width},{Point.Y + RulerSize.Height}");
                    }
                    set
                    {
                        var strs = value.Split(new string[] { ",", " ", "\t" }, StringSplitOptions.RemoveEmptyEntries);
                        if (strs.Length == 4)
                        {
                            Point.X = Convert.ToDouble(strs[0], CultureInfo.InvariantCulture);
                            Point.Y = Convert.ToDouble(strs[1], CultureInfo.InvariantCulture);
                            var xMax = Convert.ToDouble(strs[2], CultureInfo.InvariantCulture);
                            var yMax = Convert.ToDouble(strs[3], CultureInfo.InvariantCulture);

                            // Size is the corner minus the point, cast to float; a corner left of
                            // or above the point gives a negative width or height.
                            RulerSize = new SizeF((float)(xMax - Point.X), (float)(yMax - Point.Y));
                        }
                    }
                }

                [XmlIgnore]
                public PropertyPoint Point
                {
                    get;
                    set;
                } = new PropertyPoint();

                [XmlIgnore]
                public SizeF RulerSize { get; set; }
            }

            /// <summary>
            /// Legend Z range written as XML attributes; Delt is stored here, but elsewhere in this
            /// file only Zmin and Zmax are read or written.
            /// </summary>
            [Serializable]
            [TypeConverter(typeof(BaseExpandableConverter))]
            public class SfcrRangeZ
            {
                [DisplayName("\t\t最小")]
                [XmlAttribute]
                public double Zmin
                {
                    get;
                    set;
                }

                [DisplayName("\t\t\t最大")]
                [XmlAttribute]
                public double Zmax
                {
                    get;
                    set;
                }

                [DisplayName("\t步长")]
                [XmlAttribute]
                public double Delt
                {
                    get;
                    set;
                }

                /// <summary>
                /// Shows only the bounds, formatted with the current culture, unlike the invariant
                /// Coordinate text.
                /// </summary>
                public override string ToString()
                {
                    return $"{Zmin}, {Zmax}";
                }
            }

            /// <summary>
            /// Further legend values written as XML attributes; nothing in this file reads or sets
            /// them.
            /// </summary>
            [Serializable]
            [TypeConverter(typeof(BaseExpandableConverter))]
            public class SfcrOther
            {
                [XmlAttribute]
                public double TextHeight
                {
                    get;
                    set;
                }

                [XmlAttribute]
                public int Style
                {
                    get;
                    set;
                }

                [XmlAttribute]
                public int Number
                {
                    get;
                    set;
                }

                [XmlAttribute]
                public int DF
                {
                    get;
                    set;
                }
            }
        }
        #endregion

        /// <summary>
        /// Replaces min and max with the smallest and largest stop Z; with no stops it leaves them
        /// unchanged, which is how a flat range can survive in the GridColorItems getter, its only
        /// caller.
        /// </summary>
        private void CalculateRange(ref double min, ref double max)
        {
            if (MeshColor.Items.Count > 0)
            {
                min = MeshColor.Items.Min(r => r.Z);
                max = MeshColor.Items.Max(r => r.Z);
            }
        }
    }
}
