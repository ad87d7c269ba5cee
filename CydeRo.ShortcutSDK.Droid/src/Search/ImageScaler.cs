/*
 * Binds an abstract Java image-scaling class whose subclasses supply the source image as a stream.
 * Java's getScaledImage is reachable from managed code, and Java's abstract openImageInputStream
 * is met by a managed OpenImageInputStream override. When Java needs that stream it calls
 * n_OpenImageInputStream, which hands back the returned System.IO.Stream as a Java InputStream.
 * ImageScalerInvoker covers Java instances with no managed subclass and routes
 * OpenImageInputStream to the Java implementation instead.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Search {
	/// <java-name>
	/// com/fenlaria/reader/livescanner/search/ImageScaler
	/// </java-name>
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/search/ImageScaler", DoNotGenerateAcw=true)]
	public abstract class ImageScaler : global::Java.Lang.Object {
		/// <summary>
		/// Peer-member table for ImageScaler; the invoker keeps its own table for the same Java
		/// class, keyed to its own managed type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/fenlaria/reader/livescanner/search/ImageScaler", typeof (ImageScaler));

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

		protected ImageScaler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ImageScaler () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java construction when a managed subclass is being attached to a Java object
			// that already exists.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static global::System.Delegate cb_getScaledImage_I;
#pragma warning disable 0169
		static Delegate GetGetScaledImage_IHandler ()
		{
			if (cb_getScaledImage_I == null)
				cb_getScaledImage_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetScaledImage_I);
			return cb_getScaledImage_I;
		}

		/// <summary>
		/// Callback from Java for a managed override of GetScaledImage; maxSideSize arrives as a
		/// plain int, and a null Bitmap result reaches Java as a null handle.
		/// </summary>
		static IntPtr n_GetScaledImage_I (IntPtr jnienv, IntPtr native__this, int maxSideSize)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.ImageScaler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.ImageScaler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetScaledImage (maxSideSize));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("getScaledImage", "(I)Landroid/graphics/Bitmap;", "GetGetScaledImage_IHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap? GetScaledImage (int maxSideSize)
		{
			const string __id = "getScaledImage.(I)Landroid/graphics/Bitmap;";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// An int needs no reference handling, so unlike the calls in the other wrappers there
			// is no try/finally keeping arguments alive.
			__args [0] = new JniArgumentValue (maxSideSize);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// This result is nullable: a null Java Bitmap comes back as null rather than a
			// wrapper.
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static global::System.Delegate cb_openImageInputStream;
#pragma warning disable 0169
		static Delegate GetOpenImageInputStreamHandler ()
		{
			if (cb_openImageInputStream == null)
				cb_openImageInputStream = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_OpenImageInputStream);
			return cb_openImageInputStream;
		}

		static IntPtr n_OpenImageInputStream (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.ImageScaler __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.ImageScaler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// InputStreamAdapter presents the managed Stream as a Java InputStream and gives Java
			// a local reference to it, so Java's reads go through to the managed stream.
			return InputStreamAdapter.ToLocalJniHandle (__this.OpenImageInputStream ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Subclasses must supply the image stream; Java reaches their override through the handler
		/// named in this attribute.
		/// </summary>
		[global::Android.Runtime.Register ("openImageInputStream", "()Ljava/io/InputStream;", "GetOpenImageInputStreamHandler")]
		protected abstract global::System.IO.Stream OpenImageInputStream ();
	}

	/// <summary>
	/// Stands in for Java instances whose runtime class has no managed subclass, because the
	/// abstract ImageScaler cannot be instantiated to wrap them.
	/// </summary>
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/search/ImageScaler", DoNotGenerateAcw=true)]
	internal class ImageScalerInvoker : ImageScaler {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/fenlaria/reader/livescanner/search/ImageScaler", typeof (ImageScalerInvoker));

		public ImageScalerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[global::Android.Runtime.Register ("openImageInputStream", "()Ljava/io/InputStream;", "GetOpenImageInputStreamHandler")]
		protected override unsafe global::System.IO.Stream OpenImageInputStream ()
		{
			const string __id = "openImageInputStream.()Ljava/io/InputStream;";
			// Uses the abstract-method call form, so the call dispatches to whichever Java
			// subclass implements openImageInputStream.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Wraps the returned Java InputStream as a System.IO.Stream that takes over the local
			// reference.
			return global::Android.Runtime.InputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}
}
