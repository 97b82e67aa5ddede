// Stand-in for the Android host (Mono.Android): Android.Graphics.Drawables. Nothing is drawn; each
// drawable keeps the shape, colours and sizes it is given.
using Android.Graphics;
using Android.Graphics.Drawables.Shapes;

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
    }

    public enum ShapeType
    {
        Rectangle = 0,
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable() { }

        public ShapeType Shape { get; private set; } = ShapeType.Rectangle;
        /// <summary>Fill colour as ARGB.</summary>
        public int FillColor { get; private set; }
        public float CornerRadius { get; private set; }
        public int StrokeWidth { get; private set; }
        /// <summary>Stroke colour as ARGB.</summary>
        public int StrokeColor { get; private set; }
        /// <summary>Requested size in pixels; -1 when none was set.</summary>
        public int Width { get; private set; } = -1;
        public int Height { get; private set; } = -1;

        public void SetShape(ShapeType shape) => Shape = shape;
        public void SetColor(int argb) => FillColor = argb;
        public void SetCornerRadius(float radius) => CornerRadius = radius;
        public void SetStroke(int width, int color) { StrokeWidth = width; StrokeColor = color; }
        public void SetSize(int width, int height) { Width = width; Height = height; }
    }

    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Shape s) { Shape = s; }

        public Shape Shape { get; set; }
        public Paint Paint { get; } = new Paint();
    }

    /// <summary>A plain colour fill, as a view's background colour is kept.</summary>
    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }

        public Color Color { get; set; }
    }
}
