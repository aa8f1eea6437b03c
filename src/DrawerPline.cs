/*
 * Represents a polyline element whose points are held as free text, one coordinate entry per line,
 * and edited with a coordinate editor. Reading Coordinate normalizes that text. ToDfdString writes
 * a Pline header, with the name appended when Name is set, followed by the normalized text.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using EltaVikDrawLib;
using SigmaDrawerStyle;

namespace SigmaDrawerElement
{
    [TypeConverter(typeof(PropertySorter))]
    public class DrawerPline : ElementBase
    {
        public DrawerPline() 
        { 
            ElementType = DrawElementType.Pline; 
        }

        [XmlAttribute("Name")]
        [Category("基础属性")]
        [DisplayName("名称")]
        [PropertyOrderAttribute(0)]
        public override string Name { get; set; }

        [Browsable(false)]
        [XmlAttribute("Width")]
        [Category("基础属性")]
        [DisplayName("宽度")]
        [PropertyOrderAttribute(1)]
        public double Width { get; set; }

        [Browsable(false)]
        [XmlAttribute("Type")]
        [Category("基础属性")]
        [DisplayName("显示方式")]
        [PropertyOrderAttribute(2)]
        public string DisplayType { get; set; }

        /// <summary>
        /// Holds the text as last set, or its normalized form once the getter has run.
        /// </summary>
        string coordinate;
        [XmlElement("Coordinate")]
        [Category("基础属性")]
        [DisplayName("坐标")]
        [PropertyOrderAttribute(3)]
        [Editor("UCDraw.Editor.CoordinateEditor, UCDraw", typeof(UITypeEditor))] 
        public string Coordinate
        {
            // Trims spaces and tabs from each line, drops blank lines, and ends every kept line
            // with Environment.NewLine. The result is stored back, so "  1 2\n\n 3 4 " reads as "1
            // 2" and "3 4", each followed by a line break. Text that is entirely blank reads back
            // as an empty string, not null.
            get
            {
                if (coordinate == null) return null;
                var builder = new StringBuilder();
                using (var reader = new StringReader(coordinate))
                {
                    string line = String.Empty;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string newLine = line.Trim(' ', '\t');
                        if (!String.IsNullOrWhiteSpace(newLine))
                            builder.AppendLine(newLine);
                    }
                }
                coordinate = builder.ToString();
                return coordinate;
            }
            set
            {
                coordinate = value;
            }
        }

        /// <summary>
        /// Returns an empty string when there are no coordinates, so an empty polyline produces no
        /// output at all. Otherwise it returns the header line, then the coordinate lines, then one
        /// empty line.
        /// </summary>
        public override string ToDfdString()
        {
            string coord = Coordinate;
            if (string.IsNullOrEmpty(coord)) return string.Empty;
            var sb = new StringBuilder();
            if (string.IsNullOrEmpty(Name))
                sb.AppendLine("Pline");
            else
                sb.AppendLine($"Pline.{Name}");
            // The coordinate text already ends each of its lines with a line break.
            sb.Append(coord);
            // This adds an empty line after the last coordinate line, which separates this block
            // from whatever follows it.
            sb.AppendLine();
            return sb.ToString();
        }
    }
}
