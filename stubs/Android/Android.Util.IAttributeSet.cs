// Stand-in for the Android host (Mono.Android): Android.Util.IAttributeSet — the XML attribute set a
// view constructor takes (the app passes null).
namespace Android.Util
{
    public interface IAttributeSet { }
}
