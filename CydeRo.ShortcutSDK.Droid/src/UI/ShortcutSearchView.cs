/*
 * Provides two managed wrappers for Java UI classes. ShortcutSearchViewInvoker lets the runtime
 * wrap a Java ShortcutSearchView handle, with its own peer-member table, when no more specific
 * managed type applies. ShortcutSearchView_LifecycleAdapter binds a Java class that implements the
 * AndroidX IGeneratedAdapter interface, whose single callMethods entry takes a lifecycle owner, an
 * event, an onAny flag and a call logger. Managed CallMethods forwards those four values to Java,
 * and Java reaches a managed override through n_CallMethods, which rebuilds the managed objects
 * from their handles.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.UI {
	/// <java-name>
	/// com/fenlaria/reader/livescanner/ui/ShortcutSearchView
	/// </java-name>
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/ui/ShortcutSearchView", DoNotGenerateAcw=true)]
	internal class ShortcutSearchViewInvoker : global::Com.Fenlaria.Reader.Livescanner.UI.ShortcutSearchView {
		/// <summary>
		/// Peer-member table keyed to the invoker type, so the runtime treats the invoker as
		/// binding the Java ShortcutSearchView class directly.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/fenlaria/reader/livescanner/ui/ShortcutSearchView", typeof (ShortcutSearchViewInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor takes a handle, so instances exist only as wrappers around Java
		/// objects that the runtime hands over.
		/// </summary>
		public ShortcutSearchViewInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
	/// <java-name>
	/// com/fenlaria/reader/livescanner/ui/ShortcutSearchView_LifecycleAdapter
	/// </java-name>
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/ui/ShortcutSearchView_LifecycleAdapter", DoNotGenerateAcw=true)]
	public class ShortcutSearchView_LifecycleAdapter : global::Java.Lang.Object, global::AndroidX.Lifecycle.IGeneratedAdapter {
		/// <summary>
		/// Peer-member table for the adapter class; it is separate from the invoker's table because
		/// the two bind different Java classes.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/fenlaria/reader/livescanner/ui/ShortcutSearchView_LifecycleAdapter", typeof (ShortcutSearchView_LifecycleAdapter));
		 new internal static nint class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor is protected and wraps an existing Java object, so managed code
		/// obtains an adapter from Java or through a subclass.
		/// </summary>
		protected ShortcutSearchView_LifecycleAdapter (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static global::System.Delegate cb_callMethods_Landroid_arch_lifecycle_LifecycleOwner_Landroid_arch_lifecycle_Lifecycle_Event_ZLandroid_arch_lifecycle_MethodCallsLogger_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate that Java's callMethods is bound to when a managed subclass
		/// overrides CallMethods, caching it on first request.
		/// </summary>
		static Delegate GetCallMethods_Landroid_arch_lifecycle_LifecycleOwner_Landroid_arch_lifecycle_Lifecycle_Event_ZLandroid_arch_lifecycle_MethodCallsLogger_Handler ()
		{
			if (cb_callMethods_Landroid_arch_lifecycle_LifecycleOwner_Landroid_arch_lifecycle_Lifecycle_Event_ZLandroid_arch_lifecycle_MethodCallsLogger_ == null)
				cb_callMethods_Landroid_arch_lifecycle_LifecycleOwner_Landroid_arch_lifecycle_Lifecycle_Event_ZLandroid_arch_lifecycle_MethodCallsLogger_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZL_V) n_CallMethods_Landroid_arch_lifecycle_LifecycleOwner_Landroid_arch_lifecycle_Lifecycle_Event_ZLandroid_arch_lifecycle_MethodCallsLogger_);
			return cb_callMethods_Landroid_arch_lifecycle_LifecycleOwner_Landroid_arch_lifecycle_Lifecycle_Event_ZLandroid_arch_lifecycle_MethodCallsLogger_;
		}

		/// <summary>
		/// Callback from Java; owner, event and logger are wrapped without taking their references,
		/// and onAny arrives as a plain bool.
		/// </summary>
		static void n_CallMethods_Landroid_arch_lifecycle_LifecycleOwner_Landroid_arch_lifecycle_Lifecycle_Event_ZLandroid_arch_lifecycle_MethodCallsLogger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_owner, IntPtr native_e, bool onAny, IntPtr native_logger)
		{
			global::Com.Fenlaria.Reader.Livescanner.UI.ShortcutSearchView_LifecycleAdapter __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.UI.ShortcutSearchView_LifecycleAdapter> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::AndroidX.Lifecycle.ILifecycleOwner? owner = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.ILifecycleOwner> (native_owner, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::AndroidX.Lifecycle.Lifecycle.Event? e = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.Lifecycle.Event> (native_e, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::AndroidX.Lifecycle.MethodCallsLogger? logger = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.MethodCallsLogger> (native_logger, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.CallMethods (owner, e!, onAny, logger);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("callMethods", "(Landroidx/lifecycle/LifecycleOwner;Landroidx/lifecycle/Lifecycle$Event;ZLandroidx/lifecycle/MethodCallsLogger;)V", "GetCallMethods_Landroid_arch_lifecycle_LifecycleOwner_Landroid_arch_lifecycle_Lifecycle_Event_ZLandroid_arch_lifecycle_MethodCallsLogger_Handler")]
		public virtual unsafe void CallMethods (global::AndroidX.Lifecycle.ILifecycleOwner? owner, global::AndroidX.Lifecycle.Lifecycle.Event? e, bool onAny, global::AndroidX.Lifecycle.MethodCallsLogger? logger)
		{
			const string __id = "callMethods.(Landroidx/lifecycle/LifecycleOwner;Landroidx/lifecycle/Lifecycle$Event;ZLandroidx/lifecycle/MethodCallsLogger;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null owner, event or logger each becomes a Java null reference; onAny goes
				// through as a JNI boolean.
				__args [0] = new JniArgumentValue ((owner == null) ? IntPtr.Zero : ((global::Java.Lang.Object) owner).Handle);
				__args [1] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				__args [2] = new JniArgumentValue (onAny);
				__args [3] = new JniArgumentValue ((logger == null) ? IntPtr.Zero : ((global::Java.Lang.Object) logger).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the three reference arguments reachable until Java returns, so none is
				// finalized while Java still holds its handle; the call returns nothing, so no
				// result needs wrapping.
				global::System.GC.KeepAlive (owner);
				global::System.GC.KeepAlive (e);
				global::System.GC.KeepAlive (logger);
			}
		}

	}
}
