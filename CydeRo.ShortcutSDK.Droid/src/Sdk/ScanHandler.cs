/*
 * Managed peer for the Java class ScanHandler, an Android Handler subclass. Its public constructor
 * builds the Java object from four things: a camera manager, an event listener, a Context and a
 * Location. Its getters return those values as the Java object reports them. QuitSynchronously
 * forwards to the Java method of that name. Every member calls into Java virtually through
 * _members. Each member also registers a cached delegate to a static n_ method, so Java can reach
 * a managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Locations;
using Android.Content;


	namespace Com.Fenlaria.Reader.Livescanner.Sdk {
		[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/ScanHandler", DoNotGenerateAcw=true)]
		public class ScanHandler : global::Android.OS.Handler {
			static Delegate cb_getCameraManager;
			static Delegate cb_getContext;
			static Delegate cb_getLocation;
			static Delegate cb_quitSynchronously;
			/// <summary>
			/// Handle of the ScanHandler Java class held by _members; every instance shares it.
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
			/// Wraps an existing Java handler; transfer decides whether this wrapper takes
			/// ownership of javaReference.
			/// </summary>
			protected ScanHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register (".ctor", "(Lcom/fenlaria/reader/livescanner/sdk/camera/CameraManager;Lcom/fenlaria/reader/livescanner/sdk/KEventListener;Landroid/content/Context;Landroid/location/Location;)V", "")]
			public unsafe ScanHandler (global::Com.Fenlaria.Reader.Livescanner.Sdk.Camera.CameraManager camManager, global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener eventListener, global::Android.Content.Context context, global::Android.Locations.Location location)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means a Java object is already bound, so no new Java
				// ScanHandler is constructed.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Each null argument is passed to Java as a zero handle, that is a Java null;
					// any other argument passes the handle of its Java object.
					JniArgumentValue* __args = stackalloc JniArgumentValue [4];
					__args [0] = new JniArgumentValue ((camManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) camManager).Handle);
					__args [1] = new JniArgumentValue ((eventListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventListener).Handle);
					__args [2] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					__args [3] = new JniArgumentValue ((location == null) ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
					// Creation is keyed by this.GetType(), so a managed subclass gets its own Java
					// class. The constructor signature must match all four argument types, in
					// order, for the lookup to succeed.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/fenlaria/reader/livescanner/sdk/camera/CameraManager;Lcom/fenlaria/reader/livescanner/sdk/KEventListener;Landroid/content/Context;Landroid/location/Location;)V", this.GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/fenlaria/reader/livescanner/sdk/camera/CameraManager;Lcom/fenlaria/reader/livescanner/sdk/KEventListener;Landroid/content/Context;Landroid/location/Location;)V", this, __args);
				} finally {
					// Keeps the four wrappers reachable until the Java constructor has returned;
					// without this, the GC could collect one of them and release its Java
					// reference while the raw handle is still in __args.
					global::System.GC.KeepAlive (camManager);
					global::System.GC.KeepAlive (eventListener);
					global::System.GC.KeepAlive (context);
					global::System.GC.KeepAlive (location);
				}
			}

			static Delegate GetGetCameraManagerHandler ()
			{
				if (cb_getCameraManager == null)
					cb_getCameraManager = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCameraManager);
				return cb_getCameraManager;
			}

			static IntPtr n_GetCameraManager (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer, because the native this reference stays with the Java caller.
				global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Gives Java a new local reference to the managed CameraManager; null becomes
				// zero.
				return JNIEnv.ToLocalJniHandle (__this.CameraManager);
			}

			public virtual unsafe global::Com.Fenlaria.Reader.Livescanner.Sdk.Camera.CameraManager CameraManager {
				[Register ("getCameraManager", "()Lcom/fenlaria/reader/livescanner/sdk/camera/CameraManager;", "GetGetCameraManagerHandler")]
				get {
					const string __id = "getCameraManager.()Lcom/fenlaria/reader/livescanner/sdk/camera/CameraManager;";
					// Reads the camera manager from the Java object through virtual dispatch, so
					// any override of getCameraManager is honored.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The wrapper takes ownership of the returned local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.Camera.CameraManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate GetGetContextHandler ()
			{
				if (cb_getContext == null)
					cb_getContext = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetContext);
				return cb_getContext;
			}

			static IntPtr n_GetContext (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the managed Context into a new local reference for Java; null maps to
				// zero.
				return JNIEnv.ToLocalJniHandle (__this.Context);
			}

			public virtual unsafe global::Android.Content.Context Context {
				[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
				get {
					const string __id = "getContext.()Landroid/content/Context;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Returns whatever Context the Java object reports, wrapped as a managed
					// Context that owns the local reference.
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate GetGetLocationHandler ()
			{
				if (cb_getLocation == null)
					cb_getLocation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLocation);
				return cb_getLocation;
			}

			static IntPtr n_GetLocation (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed Location goes back to Java as a new local reference, or zero if
				// null.
				return JNIEnv.ToLocalJniHandle (__this.Location);
			}

			public virtual unsafe global::Android.Locations.Location Location {
				[Register ("getLocation", "()Landroid/location/Location;", "GetGetLocationHandler")]
				get {
					const string __id = "getLocation.()Landroid/location/Location;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the Java Location result; a null Java result yields a null managed
					// value.
					return global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate GetQuitSynchronouslyHandler ()
			{
				if (cb_quitSynchronously == null)
					cb_quitSynchronously = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_QuitSynchronously);
				return cb_quitSynchronously;
			}

			static void n_QuitSynchronously (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Runs the managed QuitSynchronously, which may be a subclass override, on behalf
				// of the Java caller.
				__this.QuitSynchronously ();
			}

			[Register ("quitSynchronously", "()V", "GetQuitSynchronouslyHandler")]
			public virtual unsafe void QuitSynchronously ()
			{
				const string __id = "quitSynchronously.()V";
				// No arguments and no return value; the call blocks until the Java method returns.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}

			/// <summary>
			/// Pairs the Java class name with this type; the constructor and every method above use
			/// it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/ScanHandler", typeof (ScanHandler));
		}
	}
