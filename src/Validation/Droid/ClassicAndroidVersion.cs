/*
 * Holds four Android version strings as public, writable instance fields.
 */
namespace Validation.Droid
{
    public class ClassicAndroidVersion
    {
        public string Android60 = "6.0";
        public string Android44 = "4.4.4";
        public string Android42 = "4.2.2";
        public string Android52 = "5.0.2";
    }
}
