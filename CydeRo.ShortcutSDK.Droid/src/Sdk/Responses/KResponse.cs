/*
 * Managed peer for the Java class KResponse, exposing Info, IsRecognized, Title, Parse and
 * SetRecognizedState. Calls made from C# go through _members.InstanceMethods, which dispatches
 * virtually, so an override on the Java side runs. Each virtual member names a Get...Handler in
 * its Register attribute. That handler caches a delegate to a static n_ method, which lets Java
 * reach a managed override. Parse passes a managed string to Java's parse, and SetRecognizedState
 * passes a boolean. The getters only read values from the Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Content;

// Metadata.xml XPath id reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']"
	namespace Com.Fenlaria.Reader.Livescanner.Sdk.Responses {
		/// <java-name>
		/// com/fenlaria/reader/livescanner/sdk/responses/KResponse
		/// </java-name>
		[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/responses/KResponse", DoNotGenerateAcw=true)]
		public class KResponse : global::Java.Lang.Object, global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.IResponse {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/method[@name='getInfo' and count(parameter)=0]"
			static Delegate cb_getInfo;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/method[@name='isRecognized' and count(parameter)=0]"
			static Delegate cb_isRecognized;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/method[@name='getTitle' and count(parameter)=0]"
			static Delegate cb_getTitle;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			static Delegate cb_parse_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/method[@name='setRecognizedState' and count(parameter)=1 and parameter[1][@type='boolean']]"
			static Delegate cb_setRecognizedState_Z;
			/// <summary>
			/// Handle of the KResponse Java class held by _members; every instance shares it.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java object; transfer decides whether this wrapper takes ownership
			/// of javaReference.
			/// </summary>
			protected KResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/constructor[@name='KResponse' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe KResponse ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle here means a Java object is already bound, for example when
				// Java created the instance and the managed side is being activated, so no second
				// Java object is made.
				if (Handle != IntPtr.Zero)
					return;

				// Order matters. The object is created for this.GetType(), so a managed subclass
				// gets its own Java class. SetHandle then takes ownership of the returned local
				// reference. FinishCreateInstance completes construction with the ()V signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			static Delegate GetGetInfoHandler ()
			{
				if (cb_getInfo == null)
					cb_getInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInfo);
				return cb_getInfo;
			}

			static IntPtr n_GetInfo (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer, because the native this reference stays owned by the Java caller.
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.KResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.KResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the managed Info, possibly supplied by a managed override, into a new
				// local reference for Java; null becomes zero.
				return JNIEnv.ToLocalJniHandle (__this.Info);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/method[@name='getInfo' and count(parameter)=0]"
			public virtual unsafe global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo Info {
				[Register ("getInfo", "()Lcom/fenlaria/reader/livescanner/sdk/KInfo;", "GetGetInfoHandler")]
				get {
					const string __id = "getInfo.()Lcom/fenlaria/reader/livescanner/sdk/KInfo;";
					// No arguments, so null is passed; the key string pairs the Java method name
					// with its JNI signature for the method-ID lookup.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The wrapper takes ownership of the returned local reference, so it is freed
					// without a separate DeleteLocalRef.
					return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate GetIsRecognizedHandler ()
			{
				if (cb_isRecognized == null)
					cb_isRecognized = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRecognized);
				return cb_isRecognized;
			}

			static bool n_IsRecognized (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.KResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.KResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns the managed override's value straight to Java as a JNI boolean.
				return __this.IsRecognized;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/method[@name='isRecognized' and count(parameter)=0]"
			public virtual unsafe bool IsRecognized {
				[Register ("isRecognized", "()Z", "GetIsRecognizedHandler")]
				get {
					const string __id = "isRecognized.()Z";
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}

			static Delegate GetGetTitleHandler ()
			{
				if (cb_getTitle == null)
					cb_getTitle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTitle);
				return cb_getTitle;
			}

			static IntPtr n_GetTitle (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.KResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.KResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Builds a new Java string from the managed Title for the Java caller.
				return JNIEnv.NewString (__this.Title);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/method[@name='getTitle' and count(parameter)=0]"
			public virtual unsafe string Title {
				[Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
				get {
					const string __id = "getTitle.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the Java string into a managed string and frees the local reference
					// during the transfer.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate GetParse_Ljava_lang_String_Handler ()
			{
				if (cb_parse_Ljava_lang_String_ == null)
					cb_parse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Parse_Ljava_lang_String_);
				return cb_parse_Ljava_lang_String_;
			}

			static void n_Parse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rawJSONResponse)
			{
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.KResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.KResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Only a managed copy reaches Parse; the Java string stays owned by the caller
				// (DoNotTransfer), so nothing is freed here.
				string rawJSONResponse = JNIEnv.GetString (native_rawJSONResponse, JniHandleOwnership.DoNotTransfer);
				__this.Parse (rawJSONResponse);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("parse", "(Ljava/lang/String;)V", "GetParse_Ljava_lang_String_Handler")]
			public virtual unsafe void Parse (string rawJSONResponse)
			{
				// A new Java local reference for the argument; the finally deletes it whether or
				// not the Java call throws, so repeated calls don't pile up local references in
				// one JNI frame.
				IntPtr native_rawJSONResponse = JNIEnv.NewString (rawJSONResponse);
				try {
					// One-slot argument array on the stack, valid only for the duration of this
					// call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_rawJSONResponse);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("parse.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_rawJSONResponse);
				}
			}

			static Delegate GetSetRecognizedState_ZHandler ()
			{
				if (cb_setRecognizedState_Z == null)
					cb_setRecognizedState_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetRecognizedState_Z);
				return cb_setRecognizedState_Z;
			}

			static void n_SetRecognizedState_Z (IntPtr jnienv, IntPtr native__this, bool recState)
			{
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.KResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.KResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Forwards the JNI boolean to SetRecognizedState, which a managed subclass may
				// override.
				__this.SetRecognizedState (recState);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='KResponse']/method[@name='setRecognizedState' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setRecognizedState", "(Z)V", "GetSetRecognizedState_ZHandler")]
			public virtual unsafe void SetRecognizedState (bool recState)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The boolean is packed as the single JNI argument of setRecognizedState, whose
				// signature is (Z)V.
				__args [0] = new JniArgumentValue (recState);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setRecognizedState.(Z)V", this, __args);
			}

			/// <summary>
			/// Ties the Java class name to this managed type; the member lookups and the virtual
			/// calls in this class all go through it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/responses/KResponse", typeof (KResponse));
		}
	}
