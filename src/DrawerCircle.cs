using EltaVikDrawLib;

namespace SigmaDrawerElement
{
    /// <summary>
    /// 圆: an ellipse under the circle's own element type.
    /// </summary>
    public class DrawerCircle : DrawerEllipse
    {
        public DrawerCircle()
        {
            ElementType = DrawElementType.Circle;
        }
    }
}
