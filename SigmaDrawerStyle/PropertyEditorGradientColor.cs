/*
 * Builds the dialog in code around one working copy of the stops. Every change goes through the
 * local Fill, which rebuilds the list from that copy and reselects a row.
 */
using System.ComponentModel;
using System.Drawing.Design;
using EltaVik.SigmaDrawerUtil;

namespace EltaVik.SigmaDrawerStyle
{
    /// <summary>
    /// Edits the colour stops of a GradientColors in a dialog: the stops on the left, the Z and
    /// colour of the chosen one on the right, and buttons to add and remove stops. OK gives the
    /// edited copy back to the property's setter; cancel keeps the old list.
    /// </summary>
    public class PropertyEditorGradientColor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var colors = new GradientColors();
            // CloneFrom copies each stop into a new item, so edits in the dialog do not touch the
            // original list; value must be a GradientColors.
            colors.CloneFrom((GradientColors)value);

            var list = new ListBox { Dock = DockStyle.Left, Width = 180 };
            var grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
            var add = new Button { Text = "添加" };
            var remove = new Button { Text = "删除" };
            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { add, remove, ok, cancel });

            void Fill(int selected)
            {
                list.Items.Clear();
                list.Items.AddRange(colors.ToArray());
                // Clamps the row: removing the last of three stops calls Fill(2), which selects
                // row 1; with no stops this gives -1, so nothing is selected and the grid is
                // empty.
                list.SelectedIndex = Math.Min(selected, list.Items.Count - 1);
                grid.SelectedObject = list.SelectedItem;
            }

            list.SelectedIndexChanged += (s, e) => grid.SelectedObject = list.SelectedItem;
            grid.PropertyValueChanged += (s, e) => Fill(list.SelectedIndex);
            add.Click += (s, e) =>
            {
                // A new white stop goes at the highest Z so far, at 50 for stops 0 and 50, or at
                // ZMin when the list is empty.
                colors.Add(new GradientColorItem { Z = colors.Count > 0 ? colors.Max(c => c.Z) : colors.ZMin, Color = Color.White });
                Fill(colors.Count - 1);
            };
            remove.Click += (s, e) =>
            {
                if (list.SelectedIndex >= 0)
                {
                    colors.RemoveAt(list.SelectedIndex);
                    // The index is read before Fill clears the list, so the stop that moved into
                    // the removed slot is selected.
                    Fill(list.SelectedIndex);
                }
            };

            using (var form = new Form { Text = "颜色", Size = new Size(520, 360), StartPosition = FormStartPosition.CenterParent, AcceptButton = ok, CancelButton = cancel })
            {
                // The grid is added first so that it docks last and fills the space left by the
                // list and the button bar.
                form.Controls.AddRange(new Control[] { grid, list, buttons });
                Fill(0);
                // OK returns the copy, a new object, so the grid sees a changed value and calls
                // the setter.
                return form.ShowDialog() == DialogResult.OK ? colors : value;
            }
        }
    }
}
