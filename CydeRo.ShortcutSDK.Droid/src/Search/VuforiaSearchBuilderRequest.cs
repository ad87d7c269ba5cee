/*
 * Wraps a Java request object so that managed code can construct it and call its methods through
 * JNI. The constructor converts the API key and secret into Java strings and passes them to the
 * Java constructor together with the request data and the PackageInfo. The two Query overloads,
 * one with no arguments and one with a string-to-string map of parameters, return the Java result
 * as a .NET string. ResponseBody and ResponseStatus read two more values from the same Java
 * object. Each Java-callable member has a cached static delegate and an n_ callback, so Java calls
 * reach managed overrides of these virtual members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Search
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='VuforiaSearchBuilderRequest']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/search/VuforiaSearchBuilderRequest", DoNotGenerateAcw=true)]
	public partial class VuforiaSearchBuilderRequest : global::Java.Lang.Object
	{
		/// <summary>
		/// Every member shares this table. It resolves methods by their JNI signature against the
		/// named Java class and maps that class to this managed type.
		/// </summary>
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/search/VuforiaSearchBuilderRequest", typeof (global::Com.Fenlaria.Reader.Livescanner.Search.VuforiaSearchBuilderRequest));

		internal static IntPtr class_ref {
			get {
				// Returns the handle of the Java class itself, not of any instance.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This and ThresholdType identify this binding's Java class and managed type to the
		/// runtime.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lets the runtime wrap an existing Java object; transfer says whether this wrapper takes
		/// over javaReference.
		/// </summary>
		protected VuforiaSearchBuilderRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Lcom/fenlaria/reader/livescanner/search/SearchRequestData;Landroid/content/pm/PackageInfo;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe VuforiaSearchBuilderRequest (global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData data, global::Android.Content.PM.PackageInfo pInfo, string apiKey, string apiSecret) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Lcom/fenlaria/reader/livescanner/search/SearchRequestData;Landroid/content/pm/PackageInfo;Ljava/lang/String;Ljava/lang/String;)V";

			// The Java object already exists, so the constructor does nothing more.
			if (Handle != IntPtr.Zero)
				return;

			// The strings are created before the try block, and the finally block deletes both
			// local references whether or not construction succeeds.
			IntPtr native_apiKey = JNIEnv.NewString (apiKey);
			IntPtr native_apiSecret = JNIEnv.NewString (apiSecret);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (data == null ? IntPtr.Zero : data.Handle);
				__args [1] = new JniArgumentValue (pInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) pInfo).Handle);
				__args [2] = new JniArgumentValue (native_apiKey);
				__args [3] = new JniArgumentValue (native_apiSecret);
				// The Java object is allocated and bound to this wrapper through SetHandle before
				// the Java constructor runs with all four arguments.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_apiKey);
				JNIEnv.DeleteLocalRef (native_apiSecret);
				// Keeps data and pInfo reachable until the JNI calls that use their handles have
				// returned.
				global::System.GC.KeepAlive (data);
				global::System.GC.KeepAlive (pInfo);
			}
		}

		static Delegate cb_getResponseBody;
#pragma warning disable 0169
		static Delegate GetGetResponseBodyHandler ()
		{
			// Builds the delegate once and reuses it on later calls; Register on the ResponseBody
			// getter names this method.
			if (cb_getResponseBody == null)
				cb_getResponseBody = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResponseBody);
			return cb_getResponseBody;
		}

		static IntPtr n_GetResponseBody (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.VuforiaSearchBuilderRequest __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.VuforiaSearchBuilderRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed value is turned into a new Java string local reference, which is what
			// Java expects back.
			return JNIEnv.NewString (__this.ResponseBody);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='VuforiaSearchBuilderRequest']/method[@name='getResponseBody' and count(parameter)=0]"
		public virtual unsafe string ResponseBody {
			[Register ("getResponseBody", "()Ljava/lang/String;", "GetGetResponseBodyHandler")]
			get {
				const string __id = "getResponseBody.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the characters into a .NET string and takes over the returned
				// local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getResponseStatus;
#pragma warning disable 0169
		static Delegate GetGetResponseStatusHandler ()
		{
			if (cb_getResponseStatus == null)
				cb_getResponseStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetResponseStatus);
			return cb_getResponseStatus;
		}

		static int n_GetResponseStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.VuforiaSearchBuilderRequest __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.VuforiaSearchBuilderRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// An int needs no conversion, so it is returned to Java as it is.
			return __this.ResponseStatus;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='VuforiaSearchBuilderRequest']/method[@name='getResponseStatus' and count(parameter)=0]"
		public virtual unsafe int ResponseStatus {
			[Register ("getResponseStatus", "()I", "GetGetResponseStatusHandler")]
			get {
				const string __id = "getResponseStatus.()I";
				// A primitive int comes back by value, so there is no reference to release.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_query;
#pragma warning disable 0169
		static Delegate GetQueryHandler ()
		{
			if (cb_query == null)
				cb_query = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Query);
			return cb_query;
		}

		static IntPtr n_Query (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.VuforiaSearchBuilderRequest __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.VuforiaSearchBuilderRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result of the no-argument Query is returned to Java as a new local string
			// reference.
			return JNIEnv.NewString (__this.Query ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='VuforiaSearchBuilderRequest']/method[@name='query' and count(parameter)=0]"
		[Register ("query", "()Ljava/lang/String;", "GetQueryHandler")]
		public virtual unsafe string Query ()
		{
			const string __id = "query.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_query_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetQuery_Ljava_util_Map_Handler ()
		{
			if (cb_query_Ljava_util_Map_ == null)
				cb_query_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Query_Ljava_util_Map_);
			return cb_query_Ljava_util_Map_;
		}

		static IntPtr n_Query_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native__params)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.VuforiaSearchBuilderRequest __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.VuforiaSearchBuilderRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java map is wrapped with DoNotTransfer because the reference is only borrowed
			// from the Java caller, and the override sees it as an IDictionary.
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native__params, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Query (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='VuforiaSearchBuilderRequest']/method[@name='query' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("query", "(Ljava/util/Map;)Ljava/lang/String;", "GetQuery_Ljava_util_Map_Handler")]
		public virtual unsafe string Query (global::System.Collections.Generic.IDictionary<string, string> @params)
		{
			const string __id = "query.(Ljava/util/Map;)Ljava/lang/String;";
			// The dictionary is converted into a Java map local reference, and the finally block
			// deletes it after the call.
			IntPtr native_params = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (@params);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_params);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The selected overload is the one that takes a Map, and the returned string's
				// local reference is freed once it has been copied.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_params);
				global::System.GC.KeepAlive (@params);
			}
		}

	}
}
