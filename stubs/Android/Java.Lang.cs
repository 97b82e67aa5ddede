// Stand-in for the Android host (Mono.Android): Java.Lang, the root object of every Android/Java class.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        /// <summary>The .NET value this object wraps (string, int, ...), or null for a plain Java object.</summary>
        readonly object _value;

        public Object() { }

        internal Object(object value) { _value = value; }

        /// <summary>Releases the Java peer; a stand-in object holds none.</summary>
        public void Dispose() => GC.SuppressFinalize(this);

        public override string ToString() => _value != null ? _value.ToString() : GetType().FullName;

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return _value != null && obj is Object other && _value.Equals(other._value);
        }

        public override int GetHashCode() => _value != null ? _value.GetHashCode() : base.GetHashCode();

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Object(value);
        public static implicit operator Object(long value) => new Object(value);
        public static implicit operator Object(double value) => new Object(value);
        public static implicit operator Object(bool value) => new Object(value);
    }

    /// <summary>Readable text; the app only turns it back into a string with ToString().</summary>
    public interface ICharSequence { }

    public sealed class String : Object, ICharSequence
    {
        public String(string value) : base(value ?? "") { }
    }

    public sealed class Float : Object
    {
        public Float(float value) : base(value) { }
    }
}
