/*
 * Runs as the entry point: it reads an element XML file named on the command line, shows its
 * element in a PropertyGrid and writes the serialized data back when the window closes.
 */
using System.Windows.Forms;

namespace SigmaDrawerElement
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // With no argument it prints the usage and exits.
            if (args.Length == 0)
            {
                Console.WriteLine("usage: SigmaDrawerElement <element.xml>");
                return;
            }

            // Opens the element of the file in a grid and writes it back when the window closes.
            string path = args[0];
            DrawerElementProperty property = DrawerElementHelp.Deserialize(File.ReadAllText(path));
            if (property == null)
            {
                return;
            }
            // Layer is not serialized on the element, so it is copied from the wrapper before
            // display.
            property.Element.Layer = property.Layer;
            var form = new Form { Text = Path.GetFileName(path) };
            form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = property.Element });
            // Saves on every close, whether or not anything was edited.
            form.FormClosed += (sender, e) => File.WriteAllText(path, DrawerElementHelp.Serialize(property));
            Application.Run(form);
        }
    }
}
