// Stand-in for the Android host (Mono.Android): Android.Runtime — binding attributes and helpers the app names.
using System;

namespace Android.Runtime
{
    /// <summary>Marks a parameter whose int the binding turned into an enum; inert.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>Xamarin's Java-cast helpers: JavaCast gives a Java object as one of the types it implements.</summary>
    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this Java.Lang.Object instance) where TResult : class => (TResult)(object)instance;
    }
}
