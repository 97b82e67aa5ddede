/*
 * Builds an outlined rectangle drawable: a 5-pixel stroke in PaintColor, with a shadow of radius 5
 * offset 4 px right and down. InputTextCreator uses it as an EditText background.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;

namespace InterfaceCreator.Droid
{
    public class ShapeEditing
    {
        readonly Android.App.Activity _content;
        ShapeDrawable shape;
        public ShapeEditing(Android.App.Activity content)
        {
            _content = content;
        }
        public ShapeDrawable CreateShape(Color PaintColor, Color _Color_ShadowLayer)
        {      
            // A new drawable is made on every call; the field only holds the latest one.
            shape = new ShapeDrawable(new RectShape());
            shape.Paint.Color = PaintColor;
            shape.Paint.SetStyle(Paint.Style.Stroke);
            shape.Paint.StrokeWidth = (5f);
            shape.Paint.SetShadowLayer((5f), (4f), (4f), _Color_ShadowLayer); 

            return shape;
        }
    }
}
