// Stand-in for the Android host (Mono.Android): Android.Graphics.Drawables.Shapes.
namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object
    {
    }

    public class RectShape : Shape
    {
        public RectShape() { }
    }
}
