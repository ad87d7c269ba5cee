/*
 * Carries the string from OnInfo to subscribers, who can read it only through the P0 property.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Fenlaria.Reader.Livescanner.Sdk {
	public class InfoEventArgs : global::System.EventArgs {

		public InfoEventArgs (string p0)
		{
			this.p0 = p0;
		}

		string p0;
		public string P0 {
			get { return p0; }
		}
	}
}
