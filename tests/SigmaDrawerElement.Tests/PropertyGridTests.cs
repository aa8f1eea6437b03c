/*
 * Drives element properties as the PropertyGrid does, through PropertyContext and each property's
 * TypeConverter: enum names for int properties, yes/no booleans, property order, composite values
 * parsed from "a, b" text, categories from the arc and ellipse descriptors, the section's solid
 * mode, well type colour rows and the scene's colour ranges. Text goes in through Choose and is
 * read back through Text, so each test checks both directions of a converter together with the
 * setter and getter behind it.
 */
using EltaVik.SigmaDrawerStyle;
using EltaVik.SigmaDrawerUtil;
using SigmaDrawerElement;
using SigmaDrawerElement.Descriptor;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using Xunit;

public class PropertyGridTests
{
    [Fact]
    public void EnumConverterShowsNamesAndGivesBackTheIntOfTheProperty()
    {
        var ellipse = new DrawerEllipse();
        // The ellipse's width style shows "中心" by default; the drop-down lists the ints 4, 1, 2 in
        // that order, not enum values.
        var widthStyle = new PropertyContext(ellipse, nameof(DrawerEllipse.WidthStyle));
        Assert.Equal("中心", widthStyle.Text);
        Assert.Equal(new object[] { 4, 1, 2 }, widthStyle.PropertyDescriptor.Converter.GetStandardValues(widthStyle).Cast<object>());

        // Choosing a name stores its int, "外侧" being 2.
        widthStyle.Choose("外侧");
        Assert.Equal(2, ellipse.WidthStyle);

        // An int with no name shows as its digits and parses back from them, so an unlisted stored
        // value survives an edit.
        ellipse.WidthStyle = 7;
        Assert.Equal("7", widthStyle.Text);
        widthStyle.Choose("7");
        Assert.Equal(7, ellipse.WidthStyle);

        var border = new PropertyContext(new DrawerText(), nameof(DrawerText.BorderType));
        var names = border.PropertyDescriptor.Converter.GetStandardValues(border).Cast<object>().Select(v => border.PropertyDescriptor.Converter.ConvertToString(border, v)).ToList();
        // Equal distinct and full counts show each of the eight border types has its own name.
        Assert.Equal(8, names.Distinct().Count());
        Assert.Equal(8, names.Count);
    }

    [Fact]
    public void YesNoConverterShowsAndTakesBooleans()
    {
        var surface = new DrawerSurface { RulerShow = true };
        var rulerShow = new PropertyContext(surface, nameof(DrawerSurface.RulerShow));
        // The yes/no converter shows true as "是" and false as "否", lists them in that order and
        // parses them back.
        Assert.Equal("是", rulerShow.Text);
        rulerShow.Choose("否");
        Assert.False(surface.RulerShow);
        Assert.Equal("否", rulerShow.Text);
        Assert.Equal(new[] { "是", "否" }, rulerShow.PropertyDescriptor.Converter.GetStandardValues(rulerShow).Cast<object>().Select(v => rulerShow.PropertyDescriptor.Converter.ConvertToString(v)));
    }

    [Fact]
    public void SorterOrdersPropertiesByPropertyOrder()
    {
        var point = new DrawerPoint("井1", 1, 2);
        // The element's converter gives only browsable properties, in the order Name, X, Y,
        // ZDisplay, Angle, Layer.
        var names = TypeDescriptor.GetConverter(point).GetProperties(null, point, new Attribute[] { BrowsableAttribute.Yes }).Cast<PropertyDescriptor>().Select(p => p.Name);
        Assert.Equal(new[] { "Name", "X", "Y", "ZDisplay", "Angle", "Layer" }, names);
    }

    [Fact]
    public void PartsConverterParsesShowsAndRebuildsTheValue()
    {
        var grid = new DrawerFrameGrid { Base = new FrameGridBase() };
        var markSpace = new PropertyContext(grid, nameof(DrawerFrameGrid.MarkSpace));
        // "25, 40" parses into the base steps and shows back with ", " between parts.
        markSpace.Choose("25, 40");
        Assert.Equal((25.0, 40.0), (grid.Base.StepX, grid.Base.StepY));
        Assert.Equal("25, 40", markSpace.Text);

        // An edited part comes back as a new value through the setter.
        var converter = markSpace.PropertyDescriptor.Converter;
        // When the grid edits one part it asks CreateInstance for a whole new value from the part
        // values, which the setter then stores.
        Assert.True(converter.GetCreateInstanceSupported(markSpace));
        markSpace.PropertyDescriptor.SetValue(grid, converter.CreateInstance(markSpace, new Dictionary<string, object> { { "X", 30.0 }, { "Y", 40.0 } }));
        Assert.Equal(30, grid.Base.StepX);
        // A text with one part throws FormatException rather than being ignored.
        Assert.Throws<FormatException>(() => markSpace.Choose("5"));

        var ellipse = new DrawerEllipse();
        // A radius text makes a PropertyRadius and writes the ellipse's coordinate from the origin
        // to the radii, "0,0 2,3".
        new PropertyContext(ellipse, nameof(DrawerEllipse.RadiusSize)).Choose("2, 3");
        Assert.IsType<PropertyRadius>(ellipse.RadiusSize);
        Assert.Equal("0,0 2,3", ellipse.Coordinate.Text);

        var surface = new DrawerSurface();
        // The ruler size likewise becomes the ruler coordinate from the origin.
        new PropertyContext(surface, nameof(DrawerSurface.RulerSize)).Choose("30, 200");
        Assert.Equal("0,0 30,200", surface.ColorRuler.Coordinate.Text);
    }

    [Fact]
    public void ArcAndEllipseDescriptorsRenameTheirCategory()
    {
        // As the grid asks: the element's converter, PropertySorter, gives the properties.
        string Category(ElementBase element, string name) => TypeDescriptor.GetConverter(element).GetProperties(element)[name].Category;

        // Arc and ellipse properties fall under categories with a leading tab, the circle sharing
        // the ellipse's; Layer keeps "其他".
        Assert.Equal("\t弧、弦、饼", Category(new DrawerArc(), nameof(DrawerArc.CenterPoint)));
        Assert.Equal("\t圆", Category(new DrawerEllipse(), nameof(DrawerEllipse.CenterPoint)));
        Assert.Equal("\t圆", Category(new DrawerCircle(), nameof(DrawerCircle.RadiusSize)));
        Assert.Equal("其他", Category(new DrawerArc(), nameof(DrawerArc.Layer)));

        // The attribute is made again each time the class's attributes are read; the descriptor is
        // hooked on only once.
        int refreshed = 0;
        // Counts only Refreshed events for DrawerArc; reading the class attributes and making
        // another DrawerArcInfoAttribute must raise none, and the handler is removed in finally.
        RefreshEventHandler count = e => refreshed += e.TypeChanged == typeof(DrawerArc) ? 1 : 0;
        TypeDescriptor.Refreshed += count;
        try
        {
            typeof(DrawerArc).GetCustomAttributes(true);
            new DrawerArcInfoAttribute();
        }
        finally
        {
            TypeDescriptor.Refreshed -= count;
        }
        Assert.Equal(0, refreshed);
    }

    [Fact]
    public void SectionSolidModeReadsBackWhatWasChosen()
    {
        var section = new DrawerSeismicSection();
        // Solid mode defaults to Black and reads back what was set; after setting it the low 12
        // bits of Base.Flag are still 585.
        Assert.Equal((int)SectionViewMode.Black, section.SolidMode);
        section.SolidMode = (int)SectionViewMode.Blue;
        Assert.Equal((int)SectionViewMode.Blue, section.SolidMode);
        Assert.Equal(585, section.Base.Flag & 0xFFF);

        var solidMode = new PropertyContext(section, nameof(DrawerSeismicSection.SolidMode));
        solidMode.Choose("红蓝");
        Assert.Equal((int)SectionViewMode.RedBlue, section.SolidMode);
        // Popular reads back under RedGreen's name, "红绿", not its own.
        solidMode.Choose("流行色");
        Assert.Equal("红绿", solidMode.Text);
    }

    [Fact]
    public void WellTypeColorListShowsOneRowPerType()
    {
        var scene = new VtkScene();
        var list = new PropertyContext(scene, nameof(VtkScene.WellTypeColorList));
        // The list's converter gives one row per item, named by its Type; the list's text joins
        // the types with ", ".
        var rows = list.PropertyDescriptor.Converter.GetProperties(list, scene.WellTypeColorList);

        Assert.Equal(new[] { "油井", "水井", "气井" }, rows.Cast<PropertyDescriptor>().Select(p => p.DisplayName));
        Assert.Equal("油井, 水井, 气井", list.Text);
        // A row reads and writes its item's colour: 水井 starts Blue, and setting Green changes item
        // 1.
        Assert.Equal(Color.Blue, rows["水井"].GetValue(scene.WellTypeColorList));
        rows["水井"].SetValue(scene.WellTypeColorList, Color.Green);
        Assert.Equal(Color.Green, scene.WellTypeColorList[1].Value);
    }

    [Fact]
    public void WellTypeColorsComeFromLayerNamesAndTheConfiguredList()
    {
        var scene = new VtkScene
        {
            WellTypeColorConfig = new BindingList<WellTypeColorItem>
            {
                new WellTypeColorItem("油井", Color.Red),
                new WellTypeColorItem("水井", Color.Blue),
                new WellTypeColorItem("水井", Color.Green),
            }
        };

        // The empty layer name is skipped and each other name kept whole, backslashes included;
        // "观察井", matching no config entry, gets a colour whose green part lies between 100 and
        // 255.
        scene.InitWellTypeColors(new[] { "油井", @"井\\注水\水井", "", "观察井" });

        Assert.Equal(new[] { "油井", @"井\\注水\水井", "观察井" }, scene.WellTypeColorList.Select(i => i.Type));
        Assert.Equal(Color.Red, scene.WellTypeColorList[0].Value);
        // The second name is not equal to 水井 yet takes Green, the later of the two 水井 entries.
        Assert.Equal(Color.Green, scene.WellTypeColorList[1].Value);
        Assert.InRange(scene.WellTypeColorList[2].Value.G, 100, 255);
        Assert.True(scene.WellTypeColorsIsInitFlag);
    }

    [Fact]
    public void GridColorItemsTakeTheStopsRangeWhenTheRangeIsFlat()
    {
        var colors = new GradientColors { ZMin = -10, ZMax = 130 };
        colors.AddRange(new[] { 0, 40, 120 }.Select(z => new GradientColorItem { Z = z, Color = Color.Red }));
        var scene = new VtkScene();
        var legend = new PropertyContext(scene, nameof(VtkScene.RulerRangeZ));
        // SetColors puts the colours' own range, -10 to 130, on the legend.
        scene.SetColors(colors);
        Assert.Equal("-10, 130", legend.Text);
        // A flat Z range of 50 to 50 makes the grid items report the stops' range, 0 to 120, with
        // all three stops in the mesh.
        scene.RangeZ = new ValueRange(50, 50);

        var items = scene.GridColorItems;

        Assert.Equal(new[] { 0.0, 40, 120 }, items.Select(i => i.Z));
        Assert.Equal((0.0, 120.0), (items.ZMin, items.ZMax));
        Assert.Equal(3, scene.MeshColor.Items.Count);
        // The legend takes the stops' range, and the surface Z range stays as it was set.
        Assert.Equal("0, 120", legend.Text);
        Assert.Equal((50.0, 50.0), (scene.RangeZ.Zmin, scene.RangeZ.Zmax));
        colors.ZMax = 100;
        // Assigning the colours again gives the legend their own range, now -10 to 100.
        scene.GridColorItems = colors;
        Assert.Equal("-10, 100", legend.Text);
    }

    [Fact]
    public void SceneSavesItsLegendRangeAndWellTypesToXml()
    {
        // The scene is written and read with XmlSerializer under de-DE; the legend range with
        // 95.5, the ruler coordinate text and a renamed well type must come back unchanged, and
        // the culture is restored in finally.
        var scene = new VtkScene { RulerRangeZ = new ValueRange(5, 95.5) };
        scene.ColorRuler.Coordinate.Text = "10.5,20 40.5,220";
        scene.WellTypeColorList[1].Type = "注水井";
        var serializer = new XmlSerializer(typeof(VtkScene));
        var xml = new StringWriter();
        VtkScene loaded;
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            serializer.Serialize(xml, scene);
            loaded = (VtkScene)serializer.Deserialize(new StringReader(xml.ToString()));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }

        Assert.Equal((5.0, 95.5), (loaded.RulerRangeZ.Zmin, loaded.RulerRangeZ.Zmax));
        Assert.Equal("10.5,20 40.5,220", loaded.ColorRuler.Coordinate.Text);
        Assert.Equal(new[] { "油井", "注水井", "气井" }, loaded.WellTypeColorList.Select(i => i.Type));
    }
}
