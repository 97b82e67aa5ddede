// Stand-in for the Android host (Mono.Android): Android.Text — input types, text-change event
// arguments and Html.FromHtml, with only the members the app calls.
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 1, ClassNumber = 2, ClassPhone = 3, NumberVariationNormal = 0, DatetimeVariationDate = 16,
        TextVariationEmailSubject = 48, TextVariationVisiblePassword = 144, MaskVariation = 4080, TextFlagNoSuggestions = 524288
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int beforeCount, int afterCount)
        {
            Text = text; Start = start; BeforeCount = beforeCount; AfterCount = afterCount;
        }

        public string Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(string text) { Text = text; }
        public string Text { get; }
    }

    public interface ISpanned
    {
        string ToString();
    }

    public static class Html
    {
        /// <summary>The text of an HTML fragment: line breaks and paragraph ends become new lines, other tags go, entities are decoded.</summary>
        public static ISpanned FromHtml(string source)
        {
            var text = Regex.Replace(source ?? "", @"<\s*br\s*/?\s*>|</\s*p\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return new Spanned(WebUtility.HtmlDecode(text));
        }

        private sealed class Spanned : Java.Lang.Object, ISpanned
        {
            private readonly string text;
            public Spanned(string text) { this.text = text; }
            public override string ToString() => text;
        }
    }
}
