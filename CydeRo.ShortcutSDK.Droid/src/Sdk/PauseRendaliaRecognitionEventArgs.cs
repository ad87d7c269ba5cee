/*
 * Carries the string p0 from OnPauseRendaliaRecognition to subscribers; the constructor stores it
 * and P0 only reads it.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Com.Fenlaria.Reader.Livescanner.Sdk {
	public class PauseRendaliaRecognitionEventArgs : global::System.EventArgs {

		public PauseRendaliaRecognitionEventArgs (string p0)
		{
			this.p0 = p0;
		}

		string p0;
		public string P0 {
			get { return p0; }
		}
	}
}
