// Stand-in for Mono.Android (not served here): Android.Net types the bindings name. Plain: a parsed
// Uri keeps its string.
using System;
using Android.Runtime;

namespace Android.Net
{
    [Register ("android/net/Uri", DoNotGenerateAcw = true)]
    public abstract class Uri : Java.Lang.Object
    {
        protected Uri () { }
        protected Uri (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual string Scheme => null;
        public virtual string Host => null;

        public static Uri Parse (string uriString) => new StringUri (uriString);

        sealed class StringUri : Uri
        {
            readonly string value;
            /// <summary>
            /// A null string is kept as empty in this stub, unlike Android, where Uri.parse throws
            /// on null.
            /// </summary>
            public StringUri (string value) { this.value = value ?? ""; }
            public override string Scheme => value.IndexOf (':') is int colon && colon > 0 ? value.Substring (0, colon) : null;
            public override string Host => System.Uri.TryCreate (value, UriKind.Absolute, out var uri) ? uri.Host : null;
            public override string ToString () => value;
        }
    }
}
