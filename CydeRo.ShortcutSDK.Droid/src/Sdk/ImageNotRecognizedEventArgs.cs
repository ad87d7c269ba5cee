/*
 * Holds the KEvent passed to OnImageNotRecognized and exposes it read-only as P0; the constructor
 * stores it as given, with no null check.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Fenlaria.Reader.Livescanner.Sdk {
	public class ImageNotRecognizedEventArgs : global::System.EventArgs {

		public ImageNotRecognizedEventArgs (global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent p0)
		{
			this.p0 = p0;
		}

		global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent p0;
		public global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent P0 {
			get { return p0; }
		}
	}
}
