/*
 * Managed peer for the Java class ZXingResponse, exposing Info, IsRecognized and Title from the
 * IResponse interface. The only constructor is protected and takes an existing handle, so managed
 * code gets instances by wrapping Java objects or by subclassing. Each getter calls its Java
 * method virtually through _members. Each getter also names a Get...Handler, which caches a
 * delegate to a static n_ method so that Java can call a managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Content;

// Metadata.xml XPath id reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='ZXingResponse']"
	namespace Com.Fenlaria.Reader.Livescanner.Sdk.Responses {
		/// <java-name>
		/// com/fenlaria/reader/livescanner/sdk/responses/ZXingResponse
		/// </java-name>
		[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/responses/ZXingResponse", DoNotGenerateAcw=true)]
		public class ZXingResponse : global::Java.Lang.Object, global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.IResponse {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='ZXingResponse']/method[@name='getInfo' and count(parameter)=0]"
			static Delegate cb_getInfo;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='ZXingResponse']/method[@name='isRecognized' and count(parameter)=0]"
			static Delegate cb_isRecognized;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='ZXingResponse']/method[@name='getTitle' and count(parameter)=0]"
			static Delegate cb_getTitle;
			/// <summary>
			/// Handle of the ZXingResponse Java class held by _members; every instance shares it.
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
			/// Binds to an existing Java object; transfer decides whether this wrapper owns
			/// javaReference and releases it.
			/// </summary>
			protected ZXingResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate GetGetInfoHandler ()
			{
				if (cb_getInfo == null)
					cb_getInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInfo);
				return cb_getInfo;
			}

			static IntPtr n_GetInfo (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer leaves the native this reference with the Java caller.
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.ZXingResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.ZXingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns a new local reference for the managed Info; null maps to a zero handle.
				return JNIEnv.ToLocalJniHandle (__this.Info);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='ZXingResponse']/method[@name='getInfo' and count(parameter)=0]"
			public virtual unsafe global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo Info {
				[Register ("getInfo", "()Lcom/fenlaria/reader/livescanner/sdk/KInfo;", "GetGetInfoHandler")]
				get {
					const string __id = "getInfo.()Lcom/fenlaria/reader/livescanner/sdk/KInfo;";
					// Virtual dispatch with no arguments, so a Java subclass override of getInfo
					// is the one that runs.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef: the KInfo wrapper owns the returned local reference and
					// frees it.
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
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.ZXingResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.ZXingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsRecognized;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='ZXingResponse']/method[@name='isRecognized' and count(parameter)=0]"
			public virtual unsafe bool IsRecognized {
				[Register ("isRecognized", "()Z", "GetIsRecognizedHandler")]
				get {
					const string __id = "isRecognized.()Z";
					// The Java boolean result is returned unchanged.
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
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.ZXingResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.ZXingResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A new Java string built from the managed Title, returned as a local reference.
				return JNIEnv.NewString (__this.Title);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk.responses']/class[@name='ZXingResponse']/method[@name='getTitle' and count(parameter)=0]"
			public virtual unsafe string Title {
				[Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
				get {
					const string __id = "getTitle.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Copies the result into a managed string and frees the Java local reference
					// during the transfer.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Links the Java class name to this managed type for the member lookups and calls
			/// above.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/responses/ZXingResponse", typeof (ZXingResponse));
		}
	}
