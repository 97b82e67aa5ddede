// Stand-in for the Android host (Mono.Android): Android.Text.Method — the movement and
// transformation methods the app sets on text views.
namespace Android.Text.Method
{
    public interface IMovementMethod { }

    public interface ITransformationMethod
    {
        string GetTransformation(string source);
    }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }

    /// <summary>Shows each character of the text as a dot.</summary>
    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();

        public string GetTransformation(string source) => new string('\u2022', source?.Length ?? 0);
    }
}
