// Stand-in for the Android host (Mono.Android): Android.Util.IAttributeSet — the XML attribute set a
// view constructor takes (the app passes null); written by stubs-views beside the view constructors.
namespace Android.Util
{
    public interface IAttributeSet { }
}
