/*
 * Wraps a Java KInfo object that holds three long values: a query time, a query file size and an
 * image compression time. Managed code can read and write them, and so can Java. Each getter and
 * setter calls the matching Java accessor through the static _members table. The static connector
 * methods named in the Register attributes build cached delegates around the n_ callbacks, and
 * Java reaches a managed override through those callbacks. A KInfo can be created empty, created
 * with all three values at once, or bound to a Java object that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

// This file was automatically generated and will be overwritten each time you rebuild your project.
// Please do not make changes to this file.
namespace Com.Fenlaria.Reader.Livescanner.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk']/class[@name='KInfo']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/KInfo", DoNotGenerateAcw=true)]
	public partial class KInfo : global::Java.Lang.Object {

		public virtual unsafe long ImgCompressMillis {
			[Register ("getImgCompressMillis", "()J", "GetGetImgCompressMillisHandler")]
			get {
				const string __id = "getImgCompressMillis.()J";

				// InvokeVirtualInt64Method returns the Java long directly. Unlike the object
				// results in KEvent, there is no reference to adopt or release.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
			[Register ("setImgCompressMillis", "(J)V", "GetSetImgCompressMillis_JHandler")]
			set {
				const string __id = "setImgCompressMillis.(J)V";
				// The value is a plain long copied into the single argument slot, so no
				// GC.KeepAlive is needed around the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		public virtual unsafe long QueryFileSize {
			[Register ("getQueryFileSize", "()J", "GetGetQueryFileSizeHandler")]
			get {
				const string __id = "getQueryFileSize.()J";

				// Same pattern as ImgCompressMillis: no arguments, and a long result returned
				// unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
			[Register ("setQueryFileSize", "(J)V", "GetSetQueryFileSize_JHandler")]
			set {
				const string __id = "setQueryFileSize.(J)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The new size is sent to the Java setter. Nothing is checked on the managed side,
				// so zero or negative values reach Java as given.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		public virtual unsafe long QueryTimeMillis {
			[Register ("getQueryTimeMillis", "()J", "GetGetQueryTimeMillisHandler")]
			get {
				const string __id = "getQueryTimeMillis.()J";

				// Reads the current value from Java on every access, so nothing is cached in the
				// wrapper.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
			[Register ("setQueryTimeMillis", "(J)V", "GetSetQueryTimeMillis_JHandler")]
			set {
				const string __id = "setQueryTimeMillis.(J)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		internal static IntPtr class_ref {
			get {
				// The JNI class reference is resolved through _members and is the same for every
				// instance.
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
		/// Binds this wrapper to an existing Java object instead of constructing a new one. The
		/// transfer value decides whether the wrapper owns the given reference.
		/// </summary>
		protected KInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk']/class[@name='KInfo']/constructor[@name='KInfo' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe KInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle that is already set means the Java object exists and is bound to this
			// wrapper, so construction stops here.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// This constructor uses the no-argument signature, so the args pointer is null.
			// Attaching the handle between the start and finish steps leaves the peer bound before
			// construction completes.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk']/class[@name='KInfo']/constructor[@name='KInfo' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
		[Register (".ctor", "(JJJ)V", "")]
		public unsafe KInfo (long queryTimeMillis, long queryFileSize, long imgCompressMillis) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(JJJ)V";

			// Same guard as the no-argument constructor: an already bound handle skips creating
			// another Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The slots follow the JNI signature (JJJ) in parameter order, not in the order the
			// properties are declared. For example, new KInfo(120, 4096, 35) puts 120 in slot 0 as
			// the query time, 4096 in slot 1 as the file size and 35 in slot 2 as the compression
			// time.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (queryTimeMillis);
			__args [1] = new JniArgumentValue (queryFileSize);
			__args [2] = new JniArgumentValue (imgCompressMillis);
			// The runtime type of this wrapper decides which Java class is created, so a managed
			// subclass is created as its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		static Delegate cb_getImgCompressMillis;
#pragma warning disable 0169
		static Delegate GetGetImgCompressMillisHandler ()
		{
			// Built on the first request and cached in cb_getImgCompressMillis, so later lookups
			// return the same delegate.
			if (cb_getImgCompressMillis == null)
				cb_getImgCompressMillis = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetImgCompressMillis);
			return cb_getImgCompressMillis;
		}

		static long n_GetImgCompressMillis (IntPtr jnienv, IntPtr native__this)
		{
			// The Java caller keeps ownership of native__this, so DoNotTransfer stops the wrapper
			// from releasing it.
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so an override in a managed subclass answers the
			// Java call.
			return __this.ImgCompressMillis;
		}
#pragma warning restore 0169

		static Delegate cb_setImgCompressMillis_J;
#pragma warning disable 0169
		static Delegate GetSetImgCompressMillis_JHandler ()
		{
			if (cb_setImgCompressMillis_J == null)
				cb_setImgCompressMillis_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetImgCompressMillis_J);
			return cb_setImgCompressMillis_J;
		}

		static void n_SetImgCompressMillis_J (IntPtr jnienv, IntPtr native__this, long imgCompressMillis)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's call is routed into the managed property, so a managed override sees the new
			// value.
			__this.ImgCompressMillis = imgCompressMillis;
		}
#pragma warning restore 0169

		static Delegate cb_getQueryFileSize;
#pragma warning disable 0169
		static Delegate GetGetQueryFileSizeHandler ()
		{
			// Same lazy caching as the other connectors, with one delegate per Java method.
			if (cb_getQueryFileSize == null)
				cb_getQueryFileSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetQueryFileSize);
			return cb_getQueryFileSize;
		}

		static long n_GetQueryFileSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.QueryFileSize;
		}
#pragma warning restore 0169

		static Delegate cb_setQueryFileSize_J;
#pragma warning disable 0169
		static Delegate GetSetQueryFileSize_JHandler ()
		{
			if (cb_setQueryFileSize_J == null)
				cb_setQueryFileSize_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetQueryFileSize_J);
			return cb_setQueryFileSize_J;
		}

		static void n_SetQueryFileSize_J (IntPtr jnienv, IntPtr native__this, long queryFileSize)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns through the virtual setter so that overrides run, just as for the other two
			// values.
			__this.QueryFileSize = queryFileSize;
		}
#pragma warning restore 0169

		static Delegate cb_getQueryTimeMillis;
#pragma warning disable 0169
		static Delegate GetGetQueryTimeMillisHandler ()
		{
			// Created once and reused, like the other cached delegates.
			if (cb_getQueryTimeMillis == null)
				cb_getQueryTimeMillis = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetQueryTimeMillis);
			return cb_getQueryTimeMillis;
		}

		static long n_GetQueryTimeMillis (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.QueryTimeMillis;
		}
#pragma warning restore 0169

		static Delegate cb_setQueryTimeMillis_J;
#pragma warning disable 0169
		static Delegate GetSetQueryTimeMillis_JHandler ()
		{
			if (cb_setQueryTimeMillis_J == null)
				cb_setQueryTimeMillis_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetQueryTimeMillis_J);
			return cb_setQueryTimeMillis_J;
		}

		static void n_SetQueryTimeMillis_J (IntPtr jnienv, IntPtr native__this, long queryTimeMillis)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The long arrives by value from Java, so no handle conversion is needed before the
			// assignment.
			__this.QueryTimeMillis = queryTimeMillis;
		}
#pragma warning restore 0169

		/// <summary>
		/// One shared member table for the class, built when the type is first initialized. Every
		/// accessor, both public constructors and class_ref resolve their Java targets through it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/KInfo", typeof (KInfo));
	}
}
