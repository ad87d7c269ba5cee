/*
 * Lets managed code call a Java object that it knows only through the Response interface,
 * forwarding getInfo, isRecognized and getTitle over JNI. The constructor first checks that the
 * handle is an instance of that interface. It then keeps a global reference to the object's
 * concrete runtime class. Each property looks up its method ID on that class the first time it is
 * read, then calls it. The static n_ methods and their Get...Handler factories work in the other
 * direction, letting Java call into a managed IResponse. Dispose frees the global class reference
 * before the base class releases the object handle.
 */
using System;
using Android.Runtime;
using Java.Interop;


	namespace Com.Fenlaria.Reader.Livescanner.Sdk.Responses {
		/// <java-name>
		/// com/fenlaria/reader/livescanner/sdk/responses/Response
		/// </java-name>
		[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/responses/Response", DoNotGenerateAcw=true)]
		internal class IResponseInvoker : global::Java.Lang.Object, IResponse {
			/// <summary>
			/// Resolves to the Java interface class named in _members, not the concrete class of
			/// any instance; only Validate uses it.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Per-instance concrete class rather than the interface class, matching the
				// class_ref that the method IDs below are resolved against.
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete Java class, created in the
			/// constructor and deleted in Dispose; every property resolves its method ID against
			/// it, so it must be set before any property is read.
			/// </summary>
			IntPtr class_ref;

			public static new IResponse GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IResponse> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs inside the base-constructor argument, so an object of the wrong Java type
				// throws InvalidCastException before the base takes ownership of the handle.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.fenlaria.reader.livescanner.sdk.responses.Response"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The zero check makes a second Dispose skip DeleteGlobalRef instead of deleting
				// an already freed reference.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IResponseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference that is only valid in the current JNI
				// frame, so it is promoted to a global one and the local is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_getInfo;
			static IntPtr n_GetInfo (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer because the native this reference belongs to the Java caller; the
				// lookup must not take it over or free it.
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.IResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.IResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Hands Java a new local reference to the KInfo's Java object; a null Info becomes
				// a zero handle.
				return JNIEnv.ToLocalJniHandle (__this.Info);
			}
#pragma warning disable 0169
			static Delegate GetGetInfoHandler ()
			{
				// Built once and cached in the static field, so later registrations reuse the same
				// delegate.
				if (cb_getInfo == null)
					cb_getInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInfo);
				return cb_getInfo;
			}
#pragma warning restore 0169
			IntPtr id_getInfo;
			public global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo Info {
				get {
					// Zero means not yet looked up; after the first read the ID is cached for this
					// instance and reused.
					if (id_getInfo == IntPtr.Zero)
						id_getInfo = JNIEnv.GetMethodID (class_ref, "getInfo", "()Lcom/fenlaria/reader/livescanner/sdk/KInfo;");
					// TransferLocalRef gives the local reference returned by CallObjectMethod to
					// the KInfo wrapper, which then owns and frees it.
					return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo> (JNIEnv.CallObjectMethod  (Handle, id_getInfo), JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_isRecognized;
			static bool n_IsRecognized (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.IResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.IResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsRecognized;
			}
#pragma warning disable 0169
			static Delegate GetIsRecognizedHandler ()
			{
				if (cb_isRecognized == null)
					cb_isRecognized = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRecognized);
				return cb_isRecognized;
			}
#pragma warning restore 0169
			IntPtr id_isRecognized;
			public bool IsRecognized {
				get {
					if (id_isRecognized == IntPtr.Zero)
						id_isRecognized = JNIEnv.GetMethodID (class_ref, "isRecognized", "()Z");
					return JNIEnv.CallBooleanMethod (Handle, id_isRecognized);
				}
			}

			static Delegate cb_getTitle;
			static IntPtr n_GetTitle (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.IResponse __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Responses.IResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A new Java string built from the managed Title is returned to the Java caller as
				// a local reference.
				return JNIEnv.NewString (__this.Title);
			}
#pragma warning disable 0169
			static Delegate GetGetTitleHandler ()
			{
				if (cb_getTitle == null)
					cb_getTitle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTitle);
				return cb_getTitle;
			}
#pragma warning restore 0169
			IntPtr id_getTitle;
			public string Title {
				get {
					if (id_getTitle == IntPtr.Zero)
						id_getTitle = JNIEnv.GetMethodID (class_ref, "getTitle", "()Ljava/lang/String;");
					// The returned Java string is copied into a managed string, and its local
					// reference is freed as part of the transfer.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTitle), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Binds the Java interface name to this invoker type. java_class_ref reads its class
			/// handle, and the overridden JniPeerMembers exposes it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/responses/Response", typeof (IResponseInvoker));
		}

	}
