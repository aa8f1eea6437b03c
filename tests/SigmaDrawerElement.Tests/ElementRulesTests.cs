/*
 * Checks the rules elements keep between their editable properties and their stored fields: a
 * text's font against its stored font record, a well group's branch layout and range, the text
 * export of points and polylines, a donut's radius under each width style, kept size ratios, a
 * surface's light limits and style bits, grid and net style bits, and parsing of value texts. Each
 * test builds or loads one element, sets properties and asserts what the setters leave behind, so
 * a failing assertion points at a single mapping rule.
 */
using EltaVik.SigmaDrawerStyle;
using EltaVik.SigmaDrawerUtil;
using SigmaDrawerElement;
using SigmaDrawerElement.Converter;
using Xunit;

public class ElementRulesTests
{
    /// <summary>
    /// Polyline export and the cleaned Coordinate text end their lines with the platform newline,
    /// so expected strings are built with it.
    /// </summary>
    private static readonly string NewLine = Environment.NewLine;

    [Fact]
    public void TextFontIsBuiltFromNameFontAndWrittenBackToIt()
    {
        // Height -16 stores the size as a negative number, as a Windows LOGFONT does for character
        // height; weight 700 is bold.
        var text = DrawerElementHelp.Deserialize("<Element><Text><Font Height=\"-16\" Weight=\"700\" Italic=\"0\" FaceName=\"宋体\" /></Text></Element>").Element as DrawerText;

        Font font = text.TextFont;
        Assert.Equal(16, font.Size);
        Assert.Equal(GraphicsUnit.Pixel, font.Unit);
        Assert.True(font.Bold);
        Assert.False(font.Italic);

        // Writing back a 20 pixel italic font stores height -20, italic 1 and weight 400, the
        // regular weight, since the font is not bold.
        text.TextFont = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Italic, GraphicsUnit.Pixel);
        Assert.Equal(-20, text.NameFont.lfHeight);
        Assert.Equal(1, text.NameFont.lfItalic);
        Assert.Equal(400, text.NameFont.lfWeight);
        Assert.True(text.TextFont.Italic);
    }

    [Fact]
    public void WellGroupLaysOutBranchesAroundTheWellPoint()
    {
        var group = new DrawerWellGroup();
        group.Parameter.BranchCountRight = 3;
        group.Parameter.BranchCountLeft = 2;
        group.Parameter.BranchAngle = 90;
        group.Parameter.WellPoint = new DrawerPoint("井", 100, 200);

        // CreateHorizionWells returns true when it lays out branches; a second run must give the
        // same branches and leave the group and well point in place, so the layout does not build
        // on its previous output.
        Assert.True(group.CreateHorizionWells());
        var first = group.WellBranches.Select(b => (b.PointStart.X, b.PointStart.Y, b.PointEnd.X, b.PointEnd.Y)).ToList();
        group.CreateHorizionWells();

        Assert.Equal((100.0, 200.0), (group.X, group.Y));
        Assert.Equal((100.0, 200.0), (group.Parameter.WellPoint.X, group.Parameter.WellPoint.Y));
        Assert.Equal(first, group.WellBranches.Select(b => (b.PointStart.X, b.PointStart.Y, b.PointEnd.X, b.PointEnd.Y)));
        // Rotated a quarter turn: the right branches at y 300, 0, -300 run up from x 500 to 2300,
        // the left ones at y 150, -150 down from x -500 to -2300.
        var expected = new[] { (-300.0, 500.0), (0.0, 500.0), (300.0, 500.0), (-150.0, -500.0), (150.0, -500.0) };
        Assert.Equal(5, first.Count);
        for (int i = 0; i < 5; i++)
        {
            // Worked case, first right branch: start (-300 + 100, 500 + 200) = (-200, 700); end x
            // the same, end y 500 × 4.6 + 200 = 2500, so each branch reaches 4.6 times its start
            // offset from the well point.
            Assert.Equal(expected[i].Item1 + 100, first[i].Item1, 6);
            Assert.Equal(expected[i].Item2 + 200, first[i].Item2, 6);
            Assert.Equal(expected[i].Item1 + 100, first[i].Item3, 6);
            Assert.Equal(expected[i].Item2 * 4.6 + 200, first[i].Item4, 6);
        }

        // The range spans all branch points: x from -200 (first right branch) to 400 (third), y
        // from -2100 (left branch ends, -2300 + 200) to 2500; Top holds the smaller y.
        var range = group.CaculateDataRange();
        Assert.Equal(-200, range.Left, 6);
        Assert.Equal(-2100, range.Top, 6);
        Assert.Equal(400, range.Right, 6);
        Assert.Equal(2500, range.Bottom, 6);
    }

    [Fact]
    public void PointAndPolylineAreExportedAsText()
    {
        // The text is "3dPoint x,y,z angle name"; a point made without Z writes -1E+101.
        Assert.Equal("3dPoint 1,2,3 0 A", new DrawerPoint("A", 1, 2, 3).ToDfdString());
        Assert.Equal("3dPoint 1,2,-1E+101 30 B", new DrawerPoint("B", 1, 2, angle: 30).ToDfdString());
        Assert.Equal(EltaVikDrawLib.DrawElementType.Point, new DrawerPoint("C", 1, 2).ElementType);

        var pline = new DrawerPline { Name = "F1", Coordinate = "1 2\n3 4" };
        // A named polyline starts with "Pline.name", then one line per coordinate row and a
        // closing empty line; without a name the header is just "Pline", and a polyline with no
        // coordinates writes nothing.
        Assert.Equal($"Pline.F1{NewLine}1 2{NewLine}3 4{NewLine}{NewLine}", pline.ToDfdString());
        pline.Name = null;
        Assert.StartsWith($"Pline{NewLine}1 2", pline.ToDfdString());
        Assert.Equal(string.Empty, new DrawerPline().ToDfdString());
    }

    [Fact]
    public void DonutRadiusAndWidthFollowTheWidthStyle()
    {
        var donut = new DrawerDonut();
        donut.BaseData.BR = 8;
        donut.BaseData.ER = 10;

        // Under the default width style R is the outer radius ER and the width runs inward, so R
        // 12 and width 3 give BR 9, ER 12.
        Assert.Equal(10, donut.R);
        donut.R = 12;
        donut.Width = 3;
        Assert.Equal((9.0, 12.0), (donut.BaseData.BR, donut.BaseData.ER));

        // Width style 1 centres the ring on R: R reads (9 + 12) / 2 = 10.5, and R 20 with width 5
        // gives 17.5 to 22.5.
        donut.WidthStyle = 1;
        Assert.Equal(10.5, donut.R);
        donut.R = 20;
        donut.Width = 5;
        Assert.Equal((17.5, 22.5), (donut.BaseData.BR, donut.BaseData.ER));

        // Width style 2 makes R the inner radius BR: it reads 17.5, and R 4 with width 1 gives 4
        // to 5.
        donut.WidthStyle = 2;
        Assert.Equal(17.5, donut.R);
        donut.R = 4;
        donut.Width = 1;
        Assert.Equal((4.0, 5.0), (donut.BaseData.BR, donut.BaseData.ER));
    }

    [Fact]
    public void TextAndScaleBarKeepTheirSizeRatio()
    {
        var text = new DrawerText();
        // The first width, 6, leaves the height at 3; from then on, with SizeScaleFix on, each
        // side follows the other at 6 : 3, and a zero width is ignored.
        text.Height = 3;
        text.Width = 6;
        Assert.Equal(3, text.Height);
        text.Height = 4;
        Assert.Equal(8, text.Width);
        text.Width = 4;
        Assert.Equal(2, text.Height);
        text.Width = 0;
        Assert.Equal(4, text.Width);
        // With SizeScaleFix off, width 10 leaves the height at 2.
        text.SizeScaleFix = false;
        text.Width = 10;
        Assert.Equal((2.0, 10.0), (text.Height, text.Width));

        // The scale bar keeps width at 0.4 of height: height 10 gives width 4, width 2 gives
        // height 5.
        var scaleBar = new DrawerProportion { Height = 10 };
        Assert.Equal(4, scaleBar.Width);
        scaleBar.Width = 2;
        Assert.Equal(5, scaleBar.Height);
    }

    [Fact]
    public void SurfaceClampsTheLightAndKeepsItsStyleBits()
    {
        // Light values are clamped: azimuth to at most 360, elevation to at most 90, intensity to
        // at least 0.
        var surface = new DrawerSurface { LightAzimuth = 400, LightElevation = 120, LightIntensity = -1 };
        Assert.Equal((360f, 90f, 0f), (surface.LightAzimuth, surface.LightElevation, surface.LightIntensity));
        surface.LightAzimuth = 45;
        Assert.Equal(45f, surface.LightAzimuth);

        Assert.Equal(0x11001, surface.Other.Style);
        surface.OtherTransparentStyle = 0x4000;
        // The second transparent style replaces the first rather than adding to it.
        surface.OtherTransparentStyle = 0x20000;
        surface.OtherDifferentialStyle = 0x40;
        surface.AutoUpdate = true;
        surface.RulerShow = false;
        surface.RulerStyleReverse = true;
        surface.RulerStyle = 0x2;
        // Beside those two values the toggles clear the default's 0x1000 bit and set 0x2000,
        // giving 0x32041; the ruler's reverse flag and style land in the ruler's own style as
        // 0x12.
        Assert.Equal(0x20000 | 0x40 | 0x2000 | 0x10001, surface.Other.Style);
        Assert.Equal((0x20000, 0x40), (surface.OtherTransparentStyle, surface.OtherDifferentialStyle));
        Assert.Equal(0x12, surface.ColorRuler.Other.Style);

        // Setting the data range also sets the colour ruler's range.
        surface.RangeZ = new ValueRange(10, 90);
        Assert.Equal((10.0, 90.0), (surface.ColorRuler.RangeZ.Zmin, surface.ColorRuler.RangeZ.Zmax));

        var colors = new GradientColors { ZMin = 0, ZMax = 100 };
        colors.AddRange(new[] { 5, 60 }.Select(z => new GradientColorItem { Z = z }));
        surface.SetColors(colors);
        // The ruler takes the colours' range, and the data range stays as it was set.
        Assert.Equal((0.0, 100.0), (surface.RulerRangeZ.Zmin, surface.RulerRangeZ.Zmax));
        Assert.Equal((10.0, 90.0), (surface.RangeZ.Zmin, surface.RangeZ.Zmax));
        // With a flat data range (0 to 0), Items report the stops' own range, 5 to 60, and the
        // mesh holds both stops.
        surface.RangeZ = new ValueRange(0, 0);
        Assert.Equal((5.0, 60.0), (surface.Items.ZMin, surface.Items.ZMax));
        Assert.Equal(2, surface.MeshColor.Items.Count);
        colors.ZMax = 80;
        // Assigning the colours again makes the ruler take their range once more, now 0 to 80.
        surface.Items = colors;
        Assert.Equal((0.0, 80.0), (surface.ColorRuler.RangeZ.Zmin, surface.ColorRuler.RangeZ.Zmax));
    }

    [Fact]
    public void GridAndNetKeepTheirStyleBits()
    {
        var grid = new DrawerFrameGrid();
        // Defaults: display style 0x10, text mode 0x200, frame on, frame thickness 0.1, no base
        // offset.
        Assert.Equal((0x10, 0x200, true), (grid.DisplayStyle, grid.TextMode, grid.EnableFrame));
        Assert.Equal((0.1, 0.0), (grid.FrameThickness, grid.BaseOffset.X));
        grid.DisplayStyle = (int)GridDisplayStyle.showNull;
        grid.TextMode = (int)GridTextStyle.textGeography1;
        grid.EnableFrame = false;
        // 0x321f with the 0x70 and 0x20f00 bit groups cleared is 0x300f; setting 0x40 and 0x400
        // gives 0x344f.
        Assert.Equal(0x321f & ~0x70 & ~0x20f00 | 0x40 | 0x400, grid.Base.Style);
        grid.MarkSpace = new PropertyPoint(20, 30);
        // Mark space goes to the base steps; text size 0.5 stores a base width of 0.2.
        grid.TextSize = 0.5;
        Assert.Equal((20.0, 30.0, 0.2), (grid.Base.StepX, grid.Base.StepY, grid.Base.Width));

        var net = new DrawerFrameNet();
        Assert.Equal((0x10, 0xF, true), (net.DisplayStyle, net.TextMode, net.EnableFrame));
        Assert.Equal(0.1, net.FrameThickness);
        net.TextMode = (int)GridingStyle.markLeftTop;
        net.DisplayStyle = (int)GridDisplayStyle.showCrossPoint;
        net.EnableFrame = false;
        // The net starts with text mode 0xF; after the three setters its base style is 0x3023, and
        // the net's converter shows the new text mode by name.
        Assert.Equal(0x3023, net.Base.Style);
        Assert.Equal("左边+上边", new FrameNetStyleConverter().ConvertToString(net.TextMode));
    }

    [Fact]
    public void ValueTextsOfXyzPointAndGroupAreParsed()
    {
        var xyz = new DrawerXyz();
        // A value text of three numbers sets X, Y and Z and makes the Z text the name; a
        // two-number text is ignored and the old text stays.
        xyz.Base.DataValue = "1.5,2.5,30";
        Assert.Equal((1.5, 2.5, 30.0), (xyz.X, xyz.Y, xyz.Z));
        Assert.Equal("30", xyz.Name);
        xyz.Base.DataValue = "7,8";
        Assert.Equal("1.5,2.5,30", xyz.Base.DataValue);

        var point = new DrawerPoint();
        // With no Z, ZDisplay is empty; an empty entry sets Z back to -1e101.
        Assert.Equal(string.Empty, point.ZDisplay);
        point.ZDisplay = "5.5";
        Assert.Equal((5.5, "5.5"), (point.Z, point.ZDisplay));
        point.ZDisplay = "";
        Assert.Equal(-1e101, point.Z);

        var group = new DrawerGroup();
        // RangeProxy is left, top, right and bottom joined by comma and space; three parts or
        // non-numbers leave the range unchanged.
        Assert.Equal("0, 0, 0, 0", group.RangeProxy);
        group.RangeProxy = "1, 2, 30, 40";
        Assert.Equal((1.0, 2.0, 30.0, 40.0), (group.Range.Left, group.Range.Top, group.Range.Right, group.Range.Bottom));
        group.RangeProxy = "5, 6, 7";
        group.RangeProxy = "a, b, c, d";
        Assert.Equal("1, 2, 30, 40", group.RangeProxy);

        // Coordinate trims each line, drops blank lines and ends each kept line with the platform
        // newline.
        var pline = new DrawerPline { Coordinate = "  1 2\n\n\t3 4  \n" };
        Assert.Equal($"1 2{NewLine}3 4{NewLine}", pline.Coordinate);
    }
}
