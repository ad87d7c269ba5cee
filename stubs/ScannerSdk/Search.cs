// Stand-in for the scanner SDK's Java search-result classes (com.fenlaria.reader.livescanner.search),
// which the binding copy in 002 names but does not hold. Plain: values are set and read back; no JNI.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Fenlaria.Reader.Livescanner.Search
{
    /// <summary>A recognition result: its sections (SearchResultSection elements).</summary>
    [Register ("com/fenlaria/reader/livescanner/search/Search", DoNotGenerateAcw = true)]
    public class Search : Java.Lang.Object
    {
        public Search () { }
        protected Search (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual Java.Util.LinkedList Sections { get; set; }

        public virtual bool HasSections => Sections != null && Sections.Size () > 0;
    }

    /// <summary>One recognised item of a result section.</summary>
    [Register ("com/fenlaria/reader/livescanner/search/SearchResultItem", DoNotGenerateAcw = true)]
    public class SearchResultItem : Java.Lang.Object
    {
        public SearchResultItem () { }
        protected SearchResultItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual string ItemUuid { get; set; }
        public virtual string ImageId { get; set; }
        public virtual string Title { get; set; }
        public virtual string Detail { get; set; }
        public virtual string ImageUrl { get; set; }
        public virtual IList<Java.Lang.Integer> Oids { get; set; } = new List<Java.Lang.Integer> ();
    }
}
