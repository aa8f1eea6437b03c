/*
 * Checks the XML form of elements: each tag under an Element root loads as its own class and
 * element type, a polyline gets a curve style from its colour, width and line type when none is
 * given, text that is no element loads as null, lists and layers read and write, and each kind of
 * element saves back to the very text it was loaded from, also under a culture with a decimal
 * comma. Loading goes through DrawerElementHelp.Deserialize or DeserializeList and saving through
 * Serialize or the layer's ToXml, so most tests pair the two and compare text.
 */
using EltaVik.SigmaDrawerStyle;
using EltaVikDrawLib;
using SigmaDrawerElement;
using System.Globalization;
using Xunit;

public class ElementXmlTests
{
    /// <summary>
    /// Saved lines end with the platform newline while expected strings here use "\n", so output is
    /// normalised before comparing.
    /// </summary>
    private static string Lf(string text) => text.Replace("\r\n", "\n");

    [Fact]
    public void EveryElementTagLoadsAsItsElement()
    {
        // Tag, class and element type for each kind; note Surface maps to SURF and Block loads as
        // DrawerGroup.
        var tags = new (string Tag, Type Type, DrawElementType ElementType)[]
        {
            ("Point", typeof(DrawerPoint), DrawElementType.Point),
            ("Xyz", typeof(DrawerXyz), DrawElementType.DrawXYZ),
            ("TwoPoint", typeof(DrawerPointTwoName), DrawElementType.PointTwoName),
            ("CrossPoint", typeof(DrawerPointCrossName), DrawElementType.PointCrossName),
            ("Pline", typeof(DrawerPline), DrawElementType.Pline),
            ("Surface", typeof(DrawerSurface), DrawElementType.SURF),
            ("Text", typeof(DrawerText), DrawElementType.DrawTEXT),
            ("Ellipse", typeof(DrawerEllipse), DrawElementType.Ellipse),
            ("Arc", typeof(DrawerArc), DrawElementType.Arc),
            ("Proportion", typeof(DrawerProportion), DrawElementType.Proportion),
            ("Frame", typeof(DrawerFrame), DrawElementType.Frame),
            ("FGrid", typeof(DrawerFrameGrid), DrawElementType.FrameGrid),
            ("FNetting", typeof(DrawerFrameNet), DrawElementType.FrameNet),
            ("Donut", typeof(DrawerDonut), DrawElementType.Donut),
            ("Circle", typeof(DrawerCircle), DrawElementType.Circle),
            ("Section", typeof(DrawerSeismicSection), DrawElementType.Section),
            ("WellGroup", typeof(DrawerWellGroup), DrawElementType.DrawWELLGROUP),
            ("Block", typeof(DrawerGroup), DrawElementType.Group),
        };
        foreach (var (tag, type, elementType) in tags)
        {
            // Every element is wrapped with a Layer attribute on the Element root, which must
            // reach the property whatever the inner tag.
            var property = DrawerElementHelp.Deserialize($"<Element Layer=\"L1\"><{tag} Name=\"n\" /></Element>");
            Assert.IsType(type, property.Element);
            Assert.Equal(elementType, property.ElementType);
            Assert.Equal("L1", property.Layer);
        }
    }

    [Fact]
    public void PolylineWithoutCurveStyleGetsOneFromItsColorWidthAndType()
    {
        // A polyline with colour, width or line type but no curve style gets one item named "原始"
        // carrying the element colour, the width, and the line type with bit 0x10000 set.
        var dashed = DrawerElementHelp.Deserialize("<Element Color=\"255\"><Pline Width=\"2\" Type=\"Dash\" /></Element>");
        var curve = Assert.Single(dashed.CurveStyle.Properties);
        Assert.Equal("原始", curve.TypeName);
        Assert.Equal(255, curve.Base.ColorRef);
        Assert.Equal(2, curve.Base.Width);
        Assert.Equal((int)LineType.Dash | 0x10000, curve.Base.Style);

        // An unknown type name falls back to the solid line, as Constants.ParseLineType does for
        // unknown text.
        var coloured = DrawerElementHelp.Deserialize("<Element Color=\"255\"><Pline Type=\"nothing known\" /></Element>");
        Assert.Equal(255, coloured.CurveStyle.Properties[0].Base.ColorRef);
        Assert.Equal((int)LineType.Solid | 0x10000, coloured.CurveStyle.Properties[0].Base.Style);

        // With no colour, width or type, no curve style is made.
        Assert.Null(DrawerElementHelp.Deserialize("<Element><Pline Name=\"plain\" /></Element>").CurveStyle);
    }

    [Fact]
    public void TextThatIsNoElementLoadsAsNullWithTheMessagePrinted()
    {
        // Deserialize reports failure by printing to the console and returning null; the console
        // writer is captured to see the message and restored in finally so later output still
        // reaches it.
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Assert.Null(DrawerElementHelp.Deserialize("no element here"));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.NotEmpty(printed.ToString().Trim());
    }

    [Fact]
    public void ListOfElementsLoadsWithThePolylineRule()
    {
        // DeserializeList reads a Data root of Element items and applies the polyline rule to each
        // item.
        var list = new DrawerElementHelp().DeserializeList(
            "<Data><Element Color=\"255\"><Point Name=\"p\"><Base Name=\"井1\" X=\"1\" Y=\"2\" /></Point></Element>" +
            "<Element Color=\"65280\"><Pline Name=\"F1\" Width=\"1.5\"><Coordinate>1 2</Coordinate></Pline></Element></Data>");

        Assert.Equal(2, list.Count);
        // The point's name comes from its Base Name, "井1", not the Point tag's Name "p".
        Assert.Equal("井1", Assert.IsType<DrawerPoint>(list[0].Element).Name);
        // The point gets no curve style; the polyline's is built from its colour 65280 and width
        // 1.5.
        Assert.Null(list[0].CurveStyle);
        Assert.Equal("F1", Assert.IsType<DrawerPline>(list[1].Element).Name);
        Assert.Equal(65280, list[1].CurveStyle.Properties[0].Base.ColorRef);
        Assert.Equal(1.5, list[1].CurveStyle.Properties[0].Base.Width);
    }

    [Fact]
    public void SavedElementLoadsBackWithItsCurveStyle()
    {
        var property = new DrawerElementProperty
        {
            Element = new DrawerPline { Name = "F1", Coordinate = "1 2\n3 4" },
            ColorRef = 255,
            CurveStyle = new DrawerCurveStyle { Properties = { new CurveProperty { TypeName = "原始", Base = new ViewBase { ColorRef = 255, Width = 2 } } } },
        };

        // Saving writes the element colour on the root and ends with an empty HowToViewCurve tag;
        // loading that text gives back the element and its style, and saving again yields
        // identical text.
        string xml = DrawerElementHelp.Serialize(property);

        Assert.StartsWith("<Element Color=\"255\">", xml);
        Assert.EndsWith("<HowToViewCurve />" + Environment.NewLine + "</Element>", xml);
        var loaded = DrawerElementHelp.Deserialize(xml);
        Assert.Equal("F1", loaded.Element.Name);
        Assert.Equal(2, Assert.Single(loaded.CurveStyle.Properties).Base.Width);
        Assert.Equal(xml, DrawerElementHelp.Serialize(loaded));
    }

    [Fact]
    public void LayerIsWrittenWithItsElementsAndStyleMarker()
    {
        var layer = new DrawerLayer { Name = "断层", CurveStyle = new DrawerCurveStyle() };
        layer.Elements.Add(new DrawerPoint("井1", 1, 2));
        layer.Elements.Add(new DrawerArc { Name = "弧" });

        // ToXml output is normalised to "\n" before comparing.
        string xml = Lf(layer.ToXml());

        // The layer opens with its name, visibility 1 and a HowToViewCurve marker before its
        // elements, and closes with a second, unindented marker.
        Assert.StartsWith("<Layer Name=\"断层\" Visibility=\"1\">\n    <HowToViewCurve />\n    <Point Name=\"井1\">", xml);
        // A point without Z writes -1E+101, with angle 0.
        Assert.Contains("<Base Name=\"井1\" X=\"1\" Y=\"2\" Angle=\"0\" Z=\"-1E+101\" />", xml);
        Assert.Contains("<Arc Name=\"弧\" Color=\"0\">", xml);
        Assert.EndsWith("</Arc>\n<HowToViewCurve />\n</Layer>", xml);
    }

    /// <summary>
    /// One element of each group of tags whose values travel the same way: point labels, circle
    /// geometry, corner coordinates with the grid's parts, the net's colour and parts, text with its
    /// font, surface colour stops, the scale bar's point, and the section's, block's and xyz's
    /// value texts. Each saves back alike under a culture whose decimal separator is a comma.
    /// </summary>
    [Theory]
    [InlineData("<Element>\n    <CrossPoint Name=\"\">\n        <Base X=\"1\" Y=\"2\" Angle=\"0\" Z=\"-1E+101\" />\n        <Name1>一</Name1>\n        <Name2>二</Name2>\n        <Name3>三</Name3>\n        <Name4>四</Name4>\n    </CrossPoint>\n</Element>")]
    [InlineData("<Element Color=\"255\">\n    <Arc Name=\"弧1\" Color=\"255\">\n        <Coordinate>5.5,5 7.75,8.25</Coordinate>\n        <Other Width=\"1\" Style=\"16\" StartAngle=\"30\" EndAngle=\"120\" />\n    </Arc>\n</Element>")]
    [InlineData("<Element>\n    <FGrid Name=\"百格线\">\n        <Coordinate>0,0 1000.5,800</Coordinate>\n        <Base StepX=\"100\" StepY=\"50\" Height=\"0.2\" Width=\"0.08\" Style=\"29215\" />\n        <Other BX=\"0\" BY=\"0\" CX=\"1\" CY=\"1\" />\n        <Frame Color=\"255\" Thickness=\"0.1\" BlackFrame=\"true\" MarkName=\"\" Style=\"2313\" />\n    </FGrid>\n</Element>")]
    [InlineData("<Element>\n    <Text Name=\"文字\" Color=\"255\">\n        <sizeScaleFix>true</sizeScaleFix>\n        <Coordinate>10.5,20,0</Coordinate>\n        <Font Height=\"-16\" Width=\"0\" Escapement=\"0\" Orientation=\"0\" Weight=\"700\" Italic=\"0\" Underline=\"0\" StrikeOut=\"0\" CharSet=\"134\" OutPrecision=\"0\" ClipPrecision=\"0\" Quality=\"0\" PitchAndFamily=\"0\" FaceName=\"宋体\" />\n        <String Line=\"1\">\n            <Item Value=\"你好\" />\n        </String>\n        <Other Height=\"3\" Width=\"6\" Angle=\"0\" Style=\"131392\" Script=\"0\" />\n    </Text>\n</Element>")]
    [InlineData("<Element>\n    <Surface Name=\"曲面\">\n        <Other Times=\"2\" Alpha=\"255\" Style=\"69633\" />\n        <ColorRuler>\n            <Coordinate>10.5,20 40.5,220</Coordinate>\n            <RangeZ Zmin=\"0\" Zmax=\"100\" Delt=\"10\" />\n            <Other TextHeight=\"2\" Style=\"1\" Number=\"5\" DF=\"1\" RulerLabelVal=\"0\" />\n        </ColorRuler>\n        <MeshColor>\n            <Item Z=\"0\" Color=\"16711680\" />\n            <Item Z=\"100\" Color=\"255\" />\n        </MeshColor>\n        <LightEnable>true</LightEnable>\n        <LightAzimuth>45</LightAzimuth>\n        <LightElevation>30</LightElevation>\n        <LightIntensity>0.5</LightIntensity>\n        <ZScaleFactor>1</ZScaleFactor>\n    </Surface>\n</Element>")]
    [InlineData("<Element>\n    <Proportion Name=\"比例尺\" Color=\"0\">\n        <Coordinate>100.5,200</Coordinate>\n        <Other ScaleLength=\"1000\" Number=\"5\" Style=\"8194\" Unit=\"米\" ScaleHeight=\"2\" />\n        <Text Height=\"10\" Width=\"4\" Coefficient=\"0.4\" Scale=\"1\" />\n    </Proportion>\n</Element>")]
    [InlineData("<Element>\n    <FNetting Name=\"网\" Color=\"255\">\n        <Coordinate>0,0 1000,800</Coordinate>\n        <Base StepX=\"100\" StepY=\"50\" Height=\"0.2\" Width=\"0.08\" ProjectionStr=\"\" L1=\"0.2\" L2=\"0.2\" B1=\"0.2\" B2=\"0.2\" Style=\"28703\" />\n        <Frame Color=\"0\" Thickness=\"0.1\" BlackFrame=\"true\" MarkName=\"\" Style=\"2313\" />\n    </FNetting>\n</Element>")]
    [InlineData("<Element>\n    <Section Name=\"S1\">\n        <Coordinate>120.5,88.25</Coordinate>\n        <Base TraceCount=\"0\" SampleCount=\"0\" SampleStep=\"0\" DataType=\"0\" FormatCode=\"0\" Flag=\"585\" IsPC=\"0\" Times=\"1.3\" />\n    </Section>\n</Element>")]
    [InlineData("<Element>\n    <Block Name=\"块\" Flags=\"0\">\n        <Range>1.5, 2.5, 30.5, 40.5</Range>\n    </Block>\n</Element>")]
    [InlineData("<Element>\n    <Xyz Name=\"30\">\n        <Base Value=\"1.5,2.5,30\" X=\"1.5\" Y=\"2.5\" Z=\"30\" />\n    </Xyz>\n</Element>")]
    public void ElementSavesBackAsItWasLoaded(string xml)
    {
        // First round trip, under the current culture.
        Assert.Equal(xml, Lf(DrawerElementHelp.Serialize(DrawerElementHelp.Deserialize(xml))));

        var culture = CultureInfo.CurrentCulture;
        // In de-DE the decimal separator is a comma, while these texts already use commas between
        // values; the text must still come back unchanged, so numbers are written and read with a
        // dot whatever the culture, and the culture is restored in finally.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(xml, Lf(DrawerElementHelp.Serialize(DrawerElementHelp.Deserialize(xml))));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void CoordinateTextsAreWrittenAndParsedBack()
    {
        // A frame's coordinate text is "left,bottom right,top": range 1 to 11 by 2 to 7 gives "1,2
        // 11,7" and a size of 10 by 5.
        var frame = new DrawerFrame { RangeDelta = new DrawerRange { Left = 1, Right = 11, Bottom = 2, Top = 7 } };
        Assert.Equal("1,2 11,7", frame.Coordinate.Text);
        Assert.Equal(new SizeF(10, 5), frame.SizeDelta);

        // Corner text accepts a tab between corners and a space after a comma; "1,2 3", missing a
        // value, leaves the corners as they were.
        var corners = new DrawerCoordinateLBTR { Text = "-5,0\t5, 20" };
        Assert.Equal((-5.0, 5.0, 0.0, 20.0), (corners.RangeDelta.Left, corners.RangeDelta.Right, corners.RangeDelta.Bottom, corners.RangeDelta.Top));
        corners.Text = "1,2 3";
        Assert.Equal("-5,0 5,20", corners.Text);

        // XY and XYZ texts are comma separated and write back without added spaces, negative
        // values included.
        var point = new DrawerCoordinateXY { Text = "3.5,4" };
        Assert.Equal((3.5, 4.0), (point.X, point.Y));
        Assert.Equal("3.5,4", point.Text);
        var spot = new DrawerCoordinateXYZ { Text = "1,2,-3" };
        Assert.Equal((1.0, 2.0, -3.0), (spot.X, spot.Y, spot.Z));
        Assert.Equal("1,2,-3", spot.Text);
    }
}
