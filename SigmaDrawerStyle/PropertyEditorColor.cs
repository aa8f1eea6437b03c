using System.ComponentModel;
using System.Drawing.Design;

namespace EltaVik
{
    /// <summary>
    /// Edits a colour in a ColorDialog opened on the current colour; cancel keeps the old one.
    /// </summary>
    public class PropertyEditorColor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (var dialog = new ColorDialog { Color = (Color)value, FullOpen = true })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.Color : value;
            }
        }
    }
}
