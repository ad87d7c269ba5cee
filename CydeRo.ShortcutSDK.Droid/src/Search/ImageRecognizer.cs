/*
 * Wraps a Java recognizer object so managed code can call its parseJSON and query methods through
 * JNI, and so Java can call back into managed overrides of them. One static peer-member table tied
 * to the Java class is shared by every member: instance calls, the static TAG lookup and
 * construction all resolve their IDs through it. Each outgoing call converts managed arguments to
 * JNI handles, invokes the Java method, wraps the returned local reference as a managed Search,
 * and keeps the arguments reachable until the call ends. Calls from Java take the reverse path
 * through the n_ methods and reach whatever ParseJSON or Query the instance's managed type
 * defines.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Search {
	/// <java-name>
	/// com/fenlaria/reader/livescanner/search/ImageRecognizer
	/// </java-name>
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/search/ImageRecognizer", DoNotGenerateAcw=true)]
	public class ImageRecognizer : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class reference and cached member IDs for the Java class; class_ref,
		/// ThresholdClass and every call below read it, so it must name the same Java class as the
		/// Register attribute.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/fenlaria/reader/livescanner/search/ImageRecognizer", typeof (ImageRecognizer));

		[global::Android.Runtime.Register ("TAG")]
		public static string? Tag {
			get {
				// The ID joins the field name to its JNI type signature; each read fetches the
				// current static value, and TransferLocalRef releases the returned local reference
				// once its text is copied into a managed string.
				const string __id = "TAG.Ljava/lang/String;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		 /// <summary>
		 /// Hides the inherited member of the same name so code working with this type gets this
		 /// class's JNI reference.
		 /// </summary>
		 new internal static nint class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which class this wrapper binds, so a
		/// call on this exact type can be told apart from one on a managed subclass.
		/// </summary>
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected ImageRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ImageRecognizer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java object came first and this managed peer is
			// being attached to it; no second Java instance is made then.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type lets a managed subclass be created as its own Java class
			// rather than this one; SetHandle takes over the new object's local reference, and
			// FinishCreateInstance completes construction with the same ()V signature.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static global::System.Delegate cb_parseJSON_Landroid_content_Context_Ljava_lang_String_Lcom_fenlaria_reader_livescanner_search_Search_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate that Java's parseJSON is bound to when a managed subclass overrides
		/// ParseJSON; the Register attribute on ParseJSON names this getter, and the delegate is
		/// built on first request and then reused from the field above.
		/// </summary>
		static Delegate GetParseJSON_Landroid_content_Context_Ljava_lang_String_Lcom_fenlaria_reader_livescanner_search_Search_Handler ()
		{
			if (cb_parseJSON_Landroid_content_Context_Ljava_lang_String_Lcom_fenlaria_reader_livescanner_search_Search_ == null)
				cb_parseJSON_Landroid_content_Context_Ljava_lang_String_Lcom_fenlaria_reader_livescanner_search_Search_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_ParseJSON_Landroid_content_Context_Ljava_lang_String_Lcom_fenlaria_reader_livescanner_search_Search_);
			return cb_parseJSON_Landroid_content_Context_Ljava_lang_String_Lcom_fenlaria_reader_livescanner_search_Search_;
		}

		/// <summary>
		/// Entry point from Java: wraps the incoming handles without taking ownership, since Java
		/// still owns those references, then calls ParseJSON virtually so a managed override runs;
		/// the managed result goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_ParseJSON_Landroid_content_Context_Ljava_lang_String_Lcom_fenlaria_reader_livescanner_search_Search_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_data, IntPtr native_dataToPopulate)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.ImageRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.ImageRecognizer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? data = global::Android.Runtime.JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			global::Com.Fenlaria.Reader.Livescanner.Search.Search? dataToPopulate = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (native_dataToPopulate, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Fenlaria.Reader.Livescanner.Search.Search __ret = __this.ParseJSON (context, data!, dataToPopulate!);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("parseJSON", "(Landroid/content/Context;Ljava/lang/String;Lcom/fenlaria/reader/livescanner/search/Search;)Lcom/fenlaria/reader/livescanner/search/Search;", "GetParseJSON_Landroid_content_Context_Ljava_lang_String_Lcom_fenlaria_reader_livescanner_search_Search_Handler")]
		public virtual unsafe global::Com.Fenlaria.Reader.Livescanner.Search.Search ParseJSON (global::Android.Content.Context? context, string data, global::Com.Fenlaria.Reader.Livescanner.Search.Search? dataToPopulate)
		{
		// The Java string is created before the try block, so the finally below deletes it on
		// every path once the call is under way.
		global::System.IntPtr native_data = global::Android.Runtime.JNIEnv.NewString (data);
			const string __id = "parseJSON.(Landroid/content/Context;Ljava/lang/String;Lcom/fenlaria/reader/livescanner/search/Search;)Lcom/fenlaria/reader/livescanner/search/Search;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null context or dataToPopulate is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_data);
				__args [2] = new JniArgumentValue ((dataToPopulate == null) ? IntPtr.Zero : dataToPopulate.Handle);
				// When the instance is a managed subclass, the peer-member lookup calls the Java
				// implementation non-virtually, so base.ParseJSON inside an override does not loop
				// back into that override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The local reference for the Java result is handed to the managed wrapper, which
				// takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the argument wrappers reachable until the Java call returns; otherwise the
				// collector could finalize one and release its reference while Java still reads
				// the handle.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (dataToPopulate);
				// Frees the string's local reference on both the normal and the exception path, so
				// repeated calls do not fill the thread's local-reference table.
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

		static global::System.Delegate cb_query_Landroid_content_Context_Lcom_fenlaria_reader_livescanner_search_Search_;
#pragma warning disable 0169
		static Delegate GetQuery_Landroid_content_Context_Lcom_fenlaria_reader_livescanner_search_Search_Handler ()
		{
			if (cb_query_Landroid_content_Context_Lcom_fenlaria_reader_livescanner_search_Search_ == null)
				cb_query_Landroid_content_Context_Lcom_fenlaria_reader_livescanner_search_Search_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Query_Landroid_content_Context_Lcom_fenlaria_reader_livescanner_search_Search_);
			return cb_query_Landroid_content_Context_Lcom_fenlaria_reader_livescanner_search_Search_;
		}

		/// <summary>
		/// Callback for Java's query, following the same steps as the parseJSON callback but with
		/// only context and dataToPopulate.
		/// </summary>
		static IntPtr n_Query_Landroid_content_Context_Lcom_fenlaria_reader_livescanner_search_Search_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_dataToPopulate)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.ImageRecognizer __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.ImageRecognizer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Fenlaria.Reader.Livescanner.Search.Search? dataToPopulate = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (native_dataToPopulate, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Fenlaria.Reader.Livescanner.Search.Search __ret = __this.Query (context, dataToPopulate!);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("query", "(Landroid/content/Context;Lcom/fenlaria/reader/livescanner/search/Search;)Lcom/fenlaria/reader/livescanner/search/Search;", "GetQuery_Landroid_content_Context_Lcom_fenlaria_reader_livescanner_search_Search_Handler")]
		public virtual unsafe global::Com.Fenlaria.Reader.Livescanner.Search.Search Query (global::Android.Content.Context? context, global::Com.Fenlaria.Reader.Livescanner.Search.Search? dataToPopulate)
		{
			// Mirrors ParseJSON with two arguments and no string to free, so the finally only
			// keeps the wrappers alive.
			const string __id = "query.(Landroid/content/Context;Lcom/fenlaria/reader/livescanner/search/Search;)Lcom/fenlaria/reader/livescanner/search/Search;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((dataToPopulate == null) ? IntPtr.Zero : dataToPopulate.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (dataToPopulate);
			}
		}
	}
}
