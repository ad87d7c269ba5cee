// Stand-in for Mono.Android's Java.Util (not served here): the java.util classes the bindings return.
// Plain: LinkedList keeps its elements in a .NET list; Locale keeps a language and country, and the
// default locale starts as the process culture.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
    [Register ("java/util/Date", DoNotGenerateAcw = true)]
    public class Date : Java.Lang.Object
    {
        public Date () { }
        protected Date (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("java/util/LinkedList", DoNotGenerateAcw = true)]
    public class LinkedList : Java.Lang.Object
    {
        readonly List<Java.Lang.Object> items = new List<Java.Lang.Object> ();

        public LinkedList () { }
        protected LinkedList (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual bool Add (Java.Lang.Object e)
        {
            items.Add (e);
            return true;
        }

        public virtual Java.Lang.Object Get (int index) => items [index];

        public virtual int Size () => items.Count;
    }

    [Register ("java/util/Locale", DoNotGenerateAcw = true)]
    public sealed class Locale : Java.Lang.Object
    {
        static readonly Dictionary<Category, Locale> defaults = new Dictionary<Category, Locale> ();
        static Locale defaultLocale;

        public Locale (string language) : this (language, "") { }
        public Locale (string language, string country)
        {
            Language = (language ?? "").ToLowerInvariant ();
            Country = (country ?? "").ToUpperInvariant ();
        }

        public string Language { get; }
        public string Country { get; }

        public static Locale Default {
            get => defaultLocale ??= ForLanguageTag (CultureInfo.CurrentCulture.Name);
            // Setting Default here leaves the per-category defaults untouched, so a category set
            // earlier keeps its own locale; in Java, setDefault(Locale) also sets the default for
            // each Category.
            set => defaultLocale = value ?? throw new ArgumentNullException (nameof (value));
        }

        public static Locale GetDefault (Category category)
        {
            lock (defaults)
                return defaults.TryGetValue (category, out var locale) ? locale : Default;
        }

        public static void SetDefault (Category category, Locale newLocale)
        {
            lock (defaults)
                defaults [category] = newLocale ?? throw new ArgumentNullException (nameof (newLocale));
        }

        public static Locale ForLanguageTag (string languageTag)
        {
            var parts = (languageTag ?? "").Split ('-', '_');
            // This splits on '-' or '_' and takes the second part as the country whatever it is,
            // so "zh-Hans-CN" gives country "HANS"; Java's forLanguageTag reads a four-letter
            // subtag as a script.
            return new Locale (parts [0], parts.Length > 1 ? parts [1] : "");
        }

        public string ToLanguageTag () => Country.Length > 0 ? $"{Language}-{Country}" : Language;

        public override string ToString () => Country.Length > 0 ? $"{Language}_{Country}" : Language;

        /// <summary>A Java enum, bound as a class with one instance per constant.</summary>
        [Register ("java/util/Locale$Category", DoNotGenerateAcw = true)]
        public sealed class Category : Java.Lang.Object
        {
            Category () { }
            public static Category Display { get; } = new Category ();
            public static Category Format { get; } = new Category ();
        }
    }
}
