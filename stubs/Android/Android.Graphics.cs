// Stand-in for Mono.Android (not served here): Android.Graphics types the bindings name. Plain: nothing is drawn.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    [Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap () { }
    }
}
