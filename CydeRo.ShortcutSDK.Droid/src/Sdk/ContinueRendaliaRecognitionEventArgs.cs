/*
 * Carries the string p0 from OnContinueRendaliaRecognition to subscribers; the constructor stores
 * it unchanged and P0 only reads it.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Fenlaria.Reader.Livescanner.Sdk {
	public class ContinueRendaliaRecognitionEventArgs : global::System.EventArgs {

		public ContinueRendaliaRecognitionEventArgs (string p0)
		{
			this.p0 = p0;
		}

		string p0;
		public string P0 {
			get { return p0; }
		}
	}
}
