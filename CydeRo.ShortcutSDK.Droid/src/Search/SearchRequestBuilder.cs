/*
 * Wraps a Java search-request builder object. Managed code can construct it from a
 * SearchRequestData, package info and two key strings, run its query with or without extra string
 * parameters, and read back the response body and status code. Each call is forwarded through JNI.
 * It looks up the Java method in _members by a "name.signature" id, converts arguments to JNI
 * references beforehand and releases them afterwards. Each Java method also has a static callback
 * path (a cb_ field, a handler getter and an n_ method) so that Java can reach an override in a
 * managed subclass.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Search {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestBuilder']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/search/SearchRequestBuilder", DoNotGenerateAcw=true)]
	public class SearchRequestBuilder : global::Java.Lang.Object {
		/// <summary>
		/// Both this and ThresholdClass read the Java class reference from the shared static
		/// _members, so every instance uses one class lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}
		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this wrapper takes over that
		/// reference or leaves it with the caller.
		/// </summary>
		protected SearchRequestBuilder (IntPtr javaReference, JniHandleOwnership transfer) :
			base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestBuilder']/constructor[@name='SearchRequestBuilder' and count(parameter)=4 and parameter[1][@type='com.fenlaria.reader.livescanner.search.SearchRequestData'] and parameter[2][@type='android.content.pm.PackageInfo'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register (".ctor", "(Lcom/fenlaria/reader/livescanner/search/SearchRequestData;Landroid/content/pm/PackageInfo;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe SearchRequestBuilder (global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestData data, global::Android.Content.PM.PackageInfo pInfo, string apiKey, string apiSecret) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this wrapper, so creating
			// another one here would leave two Java objects for one managed peer.
			if (Handle != IntPtr.Zero)
				return;

			// The two strings become JNI local references that finally deletes. data and pInfo are
			// passed by their existing handles, with null sent as a null Java reference.
			var native_apiKey = JNIEnv.NewString (apiKey);
			var native_apiSecret = JNIEnv.NewString (apiSecret);
			const string __id = "(Lcom/fenlaria/reader/livescanner/search/SearchRequestData;Landroid/content/pm/PackageInfo;Ljava/lang/String;Ljava/lang/String;)V";
			try {
				JniArgumentValue* __jnienv = stackalloc JniArgumentValue [4];
				__jnienv [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				__jnienv [1] = new JniArgumentValue ((pInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pInfo).Handle);
				__jnienv [2] = new JniArgumentValue (native_apiKey);
				__jnienv [3] = new JniArgumentValue (native_apiSecret);
				// StartCreateInstance yields the new object's reference, and SetHandle takes
				// ownership of it. The handle must be set before FinishCreateInstance completes
				// construction with the same four arguments, so the object is already bound to
				// this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __jnienv);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __jnienv);
			} finally {
				JNIEnv.DeleteLocalRef (native_apiKey);
				JNIEnv.DeleteLocalRef (native_apiSecret);
				// Keeps data and pInfo from being collected, and their Java handles released,
				// while their raw handles are still in use by the call above.
				GC.KeepAlive (data);
				GC.KeepAlive (pInfo);
			}
		}
		/// <summary>
		/// Created once by GetGetResponseBodyHandler, which the Register attribute on ResponseBody
		/// names, and reused on every later call.
		/// </summary>
		static Delegate cb_getResponseBody;
#pragma warning disable 0169
		static Delegate GetGetResponseBodyHandler ()
		{
			if (cb_getResponseBody == null)
				cb_getResponseBody = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetResponseBody);
			return cb_getResponseBody;
		}
		/// <summary>
		/// Runs when Java calls getResponseBody on a managed subclass. It finds the managed peer
		/// without taking over the Java reference, reads the possibly overridden property and
		/// returns a new Java string reference.
		/// </summary>
		static IntPtr n_GetResponseBody (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ResponseBody);
		}
#pragma warning restore 0169
		public unsafe virtual string ResponseBody {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestBuilder']/method[@name='getResponseBody' and count(parameter)=0]"
			[Register ("getResponseBody", "()Ljava/lang/String;", "GetGetResponseBodyHandler")]
			get {
				const string __id = "getResponseBody.()Ljava/lang/String;";
				try {
					// Passing null matches the zero-parameter signature. GetString with
					// TransferLocalRef converts the result and frees the returned local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static Delegate cb_getResponseStatus;
#pragma warning disable 0169
		static Delegate GetGetResponseStatusHandler ()
		{
			if (cb_getResponseStatus == null)
				cb_getResponseStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetResponseStatus);
			return cb_getResponseStatus;
		}
		static int n_GetResponseStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ResponseStatus;
		}
#pragma warning restore 0169
		public unsafe virtual int ResponseStatus {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestBuilder']/method[@name='getResponseStatus' and count(parameter)=0]"
			[Register ("getResponseStatus", "()I", "GetGetResponseStatusHandler")]
			get {
				const string __id = "getResponseStatus.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
		static Delegate cb_query;
#pragma warning disable 0169
		static Delegate GetQueryHandler ()
		{
			if (cb_query == null)
				cb_query = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Query);
			return cb_query;
		}
		static IntPtr n_Query (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Query ());
		}
#pragma warning restore 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestBuilder']/method[@name='query' and count(parameter)=0]"
		[Register ("query", "()Ljava/lang/String;", "GetQueryHandler")]
		public unsafe virtual string Query ()
		{
			const string __id = "query.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		static Delegate cb_query_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetQuery_Ljava_util_Map_Handler ()
		{
			if (cb_query_Ljava_util_Map_ == null)
				cb_query_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Query_Ljava_util_Map_);
			return cb_query_Ljava_util_Map_;
		}
		static IntPtr n_Query_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native__params)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java map as a dictionary without taking ownership, since the Java
			// caller still holds that reference.
			global::System.Collections.Generic.IDictionary<string, string> __params = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native__params, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Query (__params));
			return __ret;
		}
#pragma warning restore 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchRequestBuilder']/method[@name='query' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("query", "(Ljava/util/Map;)Ljava/lang/String;", "GetQuery_Ljava_util_Map_Handler")]
		public unsafe virtual string Query (global::System.Collections.Generic.IDictionary<string, string> @params)
		{
			// Copies the dictionary into a new Java map local reference, which finally deletes
			// after the call; KeepAlive holds @params until then.
			IntPtr native_params = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (@params);
			const string __id = "query.(Ljava/util/Map;)Ljava/lang/String;";
			try {
				JniArgumentValue* __jnienv = stackalloc JniArgumentValue [1];
				__jnienv [0] = new JniArgumentValue (native_params);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __jnienv);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_params);
				GC.KeepAlive (@params);
			}
		}
		/// <summary>
		/// Binds the Java class name to this managed type. It is static, so all instances share one
		/// set of lookups for the __id strings used above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/search/SearchRequestBuilder", typeof (global::Com.Fenlaria.Reader.Livescanner.Search.SearchRequestBuilder));
	}
}
