/*
 * Builds and moves a horizontal-well group: a point element that owns line segments (WellBranch)
 * laid out from a WellGroupParameter. CreateHorizionWells replaces all branches. It generates the
 * right-hand and left-hand segments around the origin through CreateBranchs, rotates them by
 * BranchAngle with RotatePoint, and then puts the group point on Parameter.WellPoint and shifts
 * every segment by it. CaculateDataRange returns the box around the group point and all segment
 * ends. Offset moves the point, the well point and the segments together, so a later rebuild lands
 * at the moved position.
 */
using EltaVik.SigmaDrawerStyle;
using EltaVikDrawLib;
using SigmaDrawerStyle;
using System.ComponentModel;
using System.Xml.Serialization;
using static EltaVikDrawLib.MemoryDrawTool;

namespace SigmaDrawerElement
{
    /// <summary>
    /// 井
    /// </summary>
    [XmlRoot("WellGroup")]
    public class DrawerWellGroup : DrawerPoint,INotifyPropertyChanged
    {
        public DrawerWellGroup()
        {
            ElementType = DrawElementType.DrawWELLGROUP;
        }

        /// <summary>
        /// Written as the "HowToViewPoint" element and hidden from the grid.
        /// </summary>
        [XmlElement("HowToViewPoint")]
        [Category("井组")]
        [DisplayName("井点样式")]
        [Browsable(false)]
        public DrawerPointStyle WellPointStyle { get; set; }

        [Category("井组")]
        [DisplayName("井支")]
        public List<WellBranch> WellBranches { get; set; } = new List<WellBranch>();

        [Category("井组")]
        [DisplayName("参数")]
        public WellGroupParameter Parameter { get; set; } = new WellGroupParameter();

        /// <summary>
        /// 把生成的水平井井支位置平移到井组参数井控点
        /// </summary>
        /// <returns></returns>
        public bool CreateHorizionWells()
        {
            // Clearing first makes each call replace the branches instead of appending to them.
            WellBranches.Clear();

            var distanceRight = Parameter.BranchDistanceRight;
            var distanceLeft = Parameter.BranchDistanceLeft;
            var branchSpace = Parameter.BranchSpace;
            var branchLength = Parameter.BranchLength;
            var branchCount = Parameter.BranchCountRight;

            // The right side is built first, so right branches come first in the list, ordered
            // from highest Y to lowest.
            var pList = CreateBranchs(distanceRight, branchSpace, branchLength, branchCount, true);
            WellBranches.AddRange(pList);

            branchCount = Parameter.BranchCountLeft;
            // CreateBranchs returns an empty list for a count of 0, so the guard only skips the
            // call.
            if (Parameter.BranchCountLeft > 0)
            {
                var pLeftList = CreateBranchs(distanceLeft, branchSpace, branchLength, branchCount, false);
                WellBranches.AddRange(pLeftList);
            }

            if (Parameter.BranchAngle != 0)
            {
                // Converts degrees to radians, so 90 becomes π/2.
                var radian = Parameter.BranchAngle * Math.PI / 180;
                for (int i = 0, num = WellBranches.Count; i < num; i++)
                {
                    var w = WellBranches[i];

                    // RotatePoint returns a new point; only its X and Y are copied back, so each
                    // branch keeps its own point objects and their Z.
                    var p = RotatePoint(w.PointStart.X, w.PointStart.Y, 0, 0, radian);
                    w.PointStart.X = p.X;
                    w.PointStart.Y = p.Y;

                    p = RotatePoint(w.PointEnd.X, w.PointEnd.Y, 0, 0, radian);
                    w.PointEnd.X = p.X;
                    w.PointEnd.Y = p.Y;
                }
            }

            // Puts the group point on WellPoint and moves the branches by it; WellPoint itself
            // stays, so every call lays the same points out.
            X = Parameter.WellPoint.X;
            Y = Parameter.WellPoint.Y;
            foreach (var w in WellBranches)
            {
                // The branches are laid out relative to the origin, so adding the group point
                // translates the whole group onto it.
                w.PointStart.Offset(X, Y);
                w.PointEnd.Offset(X, Y);
            }

            return true;
        }

        public RectangleD CaculateDataRange()
        {
            // Seeded with the group point, so with no branches the result is a zero-size rectangle
            // at (X, Y).
            double minx = X, miny = Y, maxx = X, maxy = Y;
            foreach (var w in WellBranches)
            {
                minx = Math.Min(minx, w.PointEnd.X);
                minx = Math.Min(minx, w.PointStart.X);

                miny = Math.Min(miny, w.PointEnd.Y);
                miny = Math.Min(miny, w.PointStart.Y);

                maxx = Math.Max(maxx, w.PointEnd.X);
                maxx = Math.Max(maxx, w.PointStart.X);

                maxy = Math.Max(maxy, w.PointEnd.Y);
                maxy = Math.Max(maxy, w.PointStart.Y);
            }

            return new RectangleD(minx, miny, maxx - minx, maxy - miny);
        }

        private DrawerPoint RotatePoint(double sourceX, double sourceY, double ox, double oy, double angle)
        {
            // Rotates counterclockwise around (ox, oy) in a Y-up frame; for example (1, 0) rotated
            // by π/2 about the origin gives (0, 1), apart from rounding.
            var retX = ox + (sourceX - ox) * Math.Cos(angle) - (sourceY - oy) * Math.Sin(angle);
            var retY = oy + (sourceX - ox) * Math.Sin(angle) + (sourceY - oy) * Math.Cos(angle);
            return new DrawerPoint(string.Empty, retX, retY);
        }

        private List<WellBranch> CreateBranchs(double dDistance, double dBranchSpace, double dBranchLength, int nBranchCount, bool isRight)
        {
            var pList = new List<WellBranch>();

            // The span between the outer branches uses Parameter.BranchSpace; CreateHorizionWells
            // passes that same value as dBranchSpace.
            var totalLength = Parameter.BranchSpace * (nBranchCount - 1);
            //右侧起始X
            var half = (int)Math.Ceiling(nBranchCount * 0.5);
            // The first ceil(n/2) branches run from the top down in steps of one spacing. For 3
            // branches spaced 300, totalLength is 600 and half is 2, giving Y of 300 and 0; for 4
            // branches, Y is 450 and 150.
            for (int j = 0; j < half; j++)
            {
                var lastY = totalLength - dBranchSpace * j * 2;

                // Each branch is horizontal, running from dDistance to dDistance + dBranchLength
                // along X.
                var x = dDistance;
                var y = lastY * 0.5;
                var ex = x + dBranchLength;
                var ey = y;
                var w = new WellBranch();
                w.PointStart = new DrawerPoint(string.Empty, x, y, -1e+101);
                w.PointEnd = new DrawerPoint(string.Empty, ex, ey, -1e+101);

                // The left side is mirrored across the Y axis, so with distance 500 and length
                // 1800 it runs from X -500 to -2300.
                if (!isRight)
                {
                    w.PointStart.X = -w.PointStart.X;
                    w.PointEnd.X = -w.PointEnd.X;
                }

                pList.Add(w);
            }

            var tmp = new List<WellBranch>();
            // The remaining floor(n/2) branches mirror the first ones across the X axis. For 4
            // branches, the mirrors of 450 and 150 are -450 and -150.
            for (int i = half; i < nBranchCount; i++)
            {
                var w = new WellBranch();
                var p = pList[i - half].PointStart;
                var end = pList[i - half].PointEnd;
                w.PointStart = new DrawerPoint(string.Empty, p.X, -p.Y, -1e+101);
                w.PointEnd = new DrawerPoint(string.Empty, end.X, -end.Y, -1e+101);

                tmp.Add(w);
            }
            // Reversing continues the top-to-bottom order, so 4 branches end up at Y 450, 150,
            // -150 and -450.
            tmp.Reverse();
            pList.AddRange(tmp);

            return pList;
        }

        public void Offset(double dX, double dY)
        {
            base.Offset(dX, dY);
            // The well point moves along with the group, so CreateHorizionWells rebuilds at the
            // moved place.
            if (Parameter != null)
                Parameter.WellPoint.Offset(dX, dY);
            // The branches are moved by the same amount, so they stay aligned with the group
            // point.
            for (int i = 0; i < WellBranches.Count; i++)
            {
                WellBranches[i].PointEnd.Offset(dX, dY);
                WellBranches[i].PointStart.Offset(dX, dY);
            }
        }
    }

    [TypeConverter(typeof(PropertySorter))]
    public class WellGroupParameter : INotifyPropertyChanged
    {
        private DrawerPoint wellPoint = new DrawerPoint();
        private int branchCountRight = 3;
        private int branchCountLeft = 3;


        /// <summary>
        /// 井支距离
        /// </summary>
        [XmlAttribute]
        [Category("\t\t水平井参数")]
        [DisplayName("右侧垂直靶前距")]
        [Browsable(true)]
        [PropertyOrder(3)]
        public double BranchDistanceRight { get; set; } = 500.0;

        /// <summary>
        /// 井支距离
        /// </summary>
        [XmlAttribute]
        [Category("\t\t水平井参数")]
        [DisplayName("左侧垂直靶前距")]
        [Browsable(true)]
        [PropertyOrder(5)]
        public double BranchDistanceLeft { get; set; } = 500.0;

        /// <summary>
        /// 井支长度
        /// </summary>
        [XmlAttribute]
        [Category("\t\t水平井参数")]
        [DisplayName("水平井段长度")]
        [Browsable(true)]
        [PropertyOrder(6)]
        public double BranchLength { get; set; } = 1800.0;

        /// <summary>
        /// 井支间距
        /// </summary>
        [XmlAttribute]
        [Category("\t\t水平井参数")]
        [DisplayName("井支间距")]
        [Browsable(true)]
        [PropertyOrder(7)]
        public double BranchSpace { get; set; } = 300.0;

        public WellGroupParameter()
        {

        }

        /// <summary>
        /// 井点位置
        /// </summary>
        [XmlIgnore]
        [Category("\t\t水平井参数")]
        [DisplayName("\t井点")]
        [Browsable(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DrawerPoint WellPoint
        {
            // Carries XmlIgnore, so XmlSerializer leaves the well point out, unlike the attribute
            // properties of this class.
            get
            {
                return wellPoint;
            }
            set
            {
                // The event is raised only when DrawerPoint.Equals reports a difference.
                if (!wellPoint.Equals(value))
                {
                    wellPoint = value;
                    OnPropertyChanged("WellPoint");
                }
            }
        }

        /// <summary>
        /// 井支角度
        /// </summary>
        [XmlAttribute]
        [Category("\t\t水平井参数")]
        [DisplayName("井支角度")]
        [Browsable(true)]
        [PropertyOrder(1)]
        public double BranchAngle { get; set; } = 0.0;

        /// <summary>
        /// 井支数量
        /// </summary>
        [XmlAttribute]
        [Category("\t\t水平井参数")]
        [DisplayName("右侧井支数")]
        [Browsable(true)]
        [PropertyOrder(2)]
        public int BranchCountRight {
            get
            {
                return branchCountRight;
            }
            set
            {
                // Only a real change raises PropertyChanged, and the left count follows the same
                // rule.
                if (branchCountRight != value)
                {
                    branchCountRight = value;
                    OnPropertyChanged("BranchCountRight");
                }
            }
        }

        /// <summary>
        /// 井支数量
        /// </summary>
        [XmlAttribute]
        [Category("\t\t水平井参数")]
        [DisplayName("左侧井支数")]
        [Browsable(true)]
        [PropertyOrder(4)]
        public int BranchCountLeft
        {
            get
            {
                return branchCountLeft;
            }
            set
            {
                if (branchCountLeft != value)
                {
                    branchCountLeft = value;
                    OnPropertyChanged("BranchCountLeft");
                }
            }
        }

        public WellGroupParameter Clone()
        {
            // The counts go through their setters, which raise PropertyChanged on the new object,
            // and it has no subscribers yet.
            var retV = new WellGroupParameter();
            retV.BranchCountRight = this.BranchCountRight;
            retV.BranchCountLeft = this.BranchCountLeft;
            retV.BranchAngle = this.BranchAngle;
            retV.BranchDistanceLeft = this.BranchDistanceLeft;
            retV.BranchDistanceRight = this.BranchDistanceRight;
            retV.BranchLength= this.BranchLength;
            retV.BranchSpace = this.BranchSpace;

            // The well point is rebuilt from its X, Y, Z, Name and Layer, so moving the clone's
            // point leaves the original unchanged. Name and Layer are copied only when they are
            // not null.
            var newPoint = new DrawerPoint();
            newPoint.X = this.WellPoint.X;
            newPoint.Y = this.WellPoint.Y;
            newPoint.Z = this.WellPoint.Z;
            if (this.WellPoint.Name != null) {
                newPoint.Name = this.WellPoint.Name.Clone().ToString();
            }
            if (this.WellPoint.Layer != null)
            {
                newPoint.Layer = this.WellPoint.Layer.Clone().ToString();
            }

            retV.WellPoint = newPoint;

            return retV;
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call means that raising the event with no subscribers does
            // nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A single line segment with optional curve and point styles. The style lists stay null unless
    /// something sets them.
    /// </summary>
    public class WellBranch
    {
        public WellBranch()
        {
        }
        /// <summary>
        /// 起始
        /// </summary>
        public DrawerPoint PointStart { get; set; }

        /// <summary>
        /// 结束
        /// </summary>
        public DrawerPoint PointEnd { get; set; }

        /// <summary>
        /// 线型样式
        /// </summary>
        [XmlElement(Type = typeof(DrawerCurveStyle), ElementName = "HowToViewCurve")]
        public List<DrawerCurveStyle> LineStyles { get; set; }

        /// <summary>
        /// 符号样式
        /// </summary>
        [XmlElement(Type = typeof(DrawerPointStyle), ElementName = "HowToViewPoint")]
        public List<DrawerPointStyle> PointStyles { get; set; }
    }
}
