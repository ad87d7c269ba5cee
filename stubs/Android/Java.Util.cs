// Stand-in for Mono.Android's Java.Util (not served here): the java.util classes the bindings return.
// Plain: LinkedList keeps its elements in a .NET list.
using System;
using System.Collections.Generic;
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
}
