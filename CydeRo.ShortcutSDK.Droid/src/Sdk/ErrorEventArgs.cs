/*
 * Wraps the Java.Lang.Exception given to OnError so handlers can read it through P0; the
 * constructor stores it with no null check.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Fenlaria.Reader.Livescanner.Sdk {
	public class ErrorEventArgs : global::System.EventArgs {

		public ErrorEventArgs (global::Java.Lang.Exception p0)
		{
			this.p0 = p0;
		}

		global::Java.Lang.Exception p0;
		public global::Java.Lang.Exception P0 {
			get { return p0; }
		}
	}
}
