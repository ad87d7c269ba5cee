/*
 * Exposes the Java UriImage class to managed code as a subclass of ImageScaler, with every call
 * crossing JNI. The Uri property reads and writes the Java object's uri field directly. The
 * constructor asks the Java side to create and initialize the peer object. OpenImageInputStream
 * invokes the Java method and wraps the returned InputStream as a .NET Stream. When Java calls
 * openImageInputStream, the registered handler sends the call through n_OpenImageInputStream to
 * the managed method, so a managed override is honoured. All member lookups go through the shared
 * static _members table, which is keyed by the Java class name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Search
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='UriImage']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/search/UriImage", DoNotGenerateAcw=true)]
	public partial class UriImage : global::Com.Fenlaria.Reader.Livescanner.Search.ImageScaler
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='UriImage']/field[@name='uri']"
		[Register ("uri")]
		public global::Android.Net.Uri Uri {
			get {
				const string __id = "uri.Landroid/net/Uri;";
				// Each read fetches a new local reference to the field's value, and
				// TransferLocalRef lets GetObject take ownership of that reference when it wraps
				// it.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "uri.Landroid/net/Uri;";
				// The setter creates its own local reference for the JNI call and deletes it in
				// finally, so no reference leaks if SetValue throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_openImageInputStream;
#pragma warning disable 0169
		static Delegate GetOpenImageInputStreamHandler ()
		{
			// Creates the delegate on first use and caches it in the static field; the Register
			// attribute on OpenImageInputStream names this method as its handler.
			if (cb_openImageInputStream == null)
				cb_openImageInputStream = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_OpenImageInputStream);
			return cb_openImageInputStream;
		}

		static IntPtr n_OpenImageInputStream (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.UriImage __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.UriImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects a local handle to an InputStream, so the managed Stream is wrapped by
			// InputStreamAdapter.
			return global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (__this.OpenImageInputStream ());
		}
#pragma warning restore 0169

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/search/UriImage", typeof (global::Com.Fenlaria.Reader.Livescanner.Search.UriImage));
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected UriImage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='UriImage']/constructor[@name='UriImage' and count(parameter)=2 and parameter[1][@type='android.net.Uri'] and parameter[2][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/net/Uri;Landroid/content/Context;)V", "")]
		public unsafe UriImage (global::Android.Net.Uri uri, global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the Java peer already exists, so no second Java instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (uri == null ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				__args [1] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// StartCreateInstance allocates the Java object and SetHandle binds it to this
				// wrapper before FinishCreateInstance runs the Java constructor; a null uri or
				// context is passed as a zero handle.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/net/Uri;Landroid/content/Context;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/net/Uri;Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the argument wrappers reachable until the native calls return, so their
				// handles stay valid during the calls.
				GC.KeepAlive (uri);
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='UriImage']/method[@name='openImageInputStream' and count(parameter)=0]"
		[Register ("openImageInputStream", "()Ljava/io/InputStream;", "GetOpenImageInputStreamHandler")]
		protected override unsafe global::System.IO.Stream OpenImageInputStream ()
		{
			const string __id = "openImageInputStream.()Ljava/io/InputStream;";
			// The method is looked up by name and signature and invoked virtually, and
			// InputStreamInvoker takes ownership of the returned local reference.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.InputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
