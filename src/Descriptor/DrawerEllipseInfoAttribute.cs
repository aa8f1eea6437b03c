/*
 * Registers DrawerEllipseDescriptor as the descriptor for DrawerEllipse when this attribute is
 * constructed.
 */
namespace SigmaDrawerElement.Descriptor
{
    public class DrawerEllipseInfoAttribute : BaseDescriptorAttribute
    {
        public DrawerEllipseInfoAttribute() : base(typeof(DrawerEllipse), typeof(DrawerEllipseDescriptor))
        {

        }
    }
}
