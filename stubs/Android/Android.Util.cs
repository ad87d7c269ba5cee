// Stand-in for Mono.Android (not served here): Android.Util. Plain; the device's display metrics are
// those of a 1080x1920 phone at density 3.
using System;
using Android.Runtime;

namespace Android.Util
{
    [Register ("android/util/AttributeSet", "", "Android.Util.IAttributeSetInvoker")]
    public interface IAttributeSet : IJavaObject { }

    [Register ("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public class DisplayMetrics : Java.Lang.Object
    {
        public DisplayMetrics () { }

        public float Density { get; set; }
        public int DensityDpi { get; set; }
        public float ScaledDensity { get; set; }
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }

        internal static DisplayMetrics Device () => new DisplayMetrics {
            Density = 3f, DensityDpi = 480, ScaledDensity = 3f, WidthPixels = 1080, HeightPixels = 1920,
        };
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }
}
