/*
 * Registers DrawerArcDescriptor as the descriptor for DrawerArc when this attribute is
 * constructed.
 */
namespace SigmaDrawerElement.Descriptor
{
    public class DrawerArcInfoAttribute : BaseDescriptorAttribute
    {
        public DrawerArcInfoAttribute() : base(typeof(DrawerArc), typeof(DrawerArcDescriptor))
        {

        }
    }
}
