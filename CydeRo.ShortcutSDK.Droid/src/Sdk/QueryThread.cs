/*
 * Wraps a Java Thread subclass from the livescanner SDK, built from a ScanHandler, and exposes its
 * queryHandler and scanActivityHandler fields and its getHandler method. The field accessors, the
 * constructor and the getter all work through the static _members table keyed by the Java class
 * path. Java can reach a managed override of Handler through n_GetHandler, whose delegate
 * GetGetHandlerHandler creates once and caches in cb_getHandler.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk']/class[@name='QueryThread']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/QueryThread", DoNotGenerateAcw=true)]
	public class QueryThread : global::Java.Lang.Thread, global::Java.Lang.IRunnable {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/QueryThread", typeof (global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryThread));

		/// <summary>
		/// Each read returns a wrapper that owns a fresh local reference; each write frees its
		/// temporary local reference in finally.
		/// </summary>
		[Register ("queryHandler")]
		protected global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler QueryHandler {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryHandler> (_members.InstanceFields.GetObjectValue ("queryHandler.Lcom/fenlaria/reader/livescanner/sdk/QueryHandler;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("queryHandler.Lcom/fenlaria/reader/livescanner/sdk/QueryHandler;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The Java field is named scanActivityHandler and is typed ScanHandler, like the
		/// constructor's argument.
		/// </summary>
		[Register ("scanActivityHandler")]
		protected global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler ScanActivityHandler {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler> (_members.InstanceFields.GetObjectValue ("scanActivityHandler.Lcom/fenlaria/reader/livescanner/sdk/ScanHandler;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("scanActivityHandler.Lcom/fenlaria/reader/livescanner/sdk/ScanHandler;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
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

		protected QueryThread (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java QueryThread for handler; the base call with IntPtr.Zero leaves the
		/// wrapper without a Java object until the steps below attach one.
		/// </summary>
		[Register (".ctor", "(Lcom/fenlaria/reader/livescanner/sdk/ScanHandler;)V", "")]
		public unsafe QueryThread (global::Com.Fenlaria.Reader.Livescanner.Sdk.ScanHandler handler) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the runtime has already bound this wrapper to a Java object,
			// so the constructor returns early and creates no second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((handler == null) ? IntPtr.Zero : ((global::Java.Lang.Object) handler).Handle);
				// StartCreateInstance receives this.GetType(), so a managed subclass gets an
				// instance of its own Java class. SetHandle must take the handle before
				// FinishCreateInstance runs the Java constructor with the handler argument.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/fenlaria/reader/livescanner/sdk/ScanHandler;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/fenlaria/reader/livescanner/sdk/ScanHandler;)V", this, __args);
			} finally {
				// Keeps handler reachable until the Java constructor has received its handle; a
				// null handler is passed to Java as null.
				global::System.GC.KeepAlive (handler);
			}
		}

		static Delegate cb_getHandler;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the Handler getter, this method is looked up by that
		/// name when a subclass overrides Handler; it builds the delegate only once.
		/// </summary>
		static Delegate GetGetHandlerHandler ()
		{
			if (cb_getHandler == null)
				cb_getHandler = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetHandler);
			return cb_getHandler;
		}

		/// <summary>
		/// Java calls this when getHandler runs on a managed subclass. The managed Handler result
		/// goes back to Java as a new local reference, which the JNI caller then owns.
		/// </summary>
		static IntPtr n_GetHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryThread __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.QueryThread> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Handler);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only and virtual. The getter calls Java getHandler with no arguments on every
		/// access, so the wrapper it returns reflects the Java object's current Handler.
		/// </summary>
		public virtual unsafe global::Android.OS.Handler Handler {
			[Register ("getHandler", "()Landroid/os/Handler;", "GetGetHandlerHandler")] get {
				const string __id = "getHandler.()Landroid/os/Handler;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef gives the returned local reference to the wrapper; a Java
					// null becomes a managed null.
					return global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
