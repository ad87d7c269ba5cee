/*
 * Wraps a Java class through JNI so managed code can call its getMultipartBoundary and build
 * methods, and so Java can call managed overrides of them. Calls from C# go through the shared
 * _members table, which invokes the Java methods virtually by name and JNI signature. Calls from
 * Java arrive at the static n_ callbacks, whose delegates are created on first use by the handler
 * getters named in the Register attributes. Byte arrays and maps are turned into local JNI
 * references for each call, and array contents are copied back afterwards so that changes made by
 * the callee reach the caller.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Search
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='MultiPartFormBuilder']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/search/MultiPartFormBuilder", DoNotGenerateAcw=true)]
	public class MultiPartFormBuilder : global::Java.Lang.Object {
		/// <summary>
		/// The JNI class handle, taken from the peer type that _members resolves for the Java class
		/// name.
		/// </summary>
		internal static new IntPtr class_ref {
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

		/// <summary>
		/// The base class compares this with the runtime type to tell a plain wrapper from a
		/// managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, and transfer states who owns the incoming reference.
		/// </summary>
		protected MultiPartFormBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='MultiPartFormBuilder']/constructor[@name='MultiPartFormBuilder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MultiPartFormBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists and this peer is only
			// being attached to it, so no second instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed so that a managed subclass gets an instance of its own Java
				// type, and the handle must be set before FinishCreateInstance runs the Java
				// constructor on this object.
				JniObjectReference o =  _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate cb_getMultipartBoundary;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute, and the delegate is built once and cached
		/// in the static field.
		/// </summary>
		static Delegate GetGetMultipartBoundaryHandler ()
		{
			if (cb_getMultipartBoundary == null)
				cb_getMultipartBoundary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMultipartBoundary);
			return cb_getMultipartBoundary;
		}

		/// <summary>
		/// Entry point from Java, which finds the managed peer without taking ownership and returns
		/// the result as a new Java string.
		/// </summary>
		static IntPtr n_GetMultipartBoundary (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.MultiPartFormBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.MultipartBoundary);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='MultiPartFormBuilder']/method[@name='getMultipartBoundary' and count(parameter)=0]"
		public virtual unsafe string MultipartBoundary {
			[Register ("getMultipartBoundary", "()Ljava/lang/String;", "GetGetMultipartBoundaryHandler")]
			get {
				const string __id = "getMultipartBoundary.()Ljava/lang/String;";
				try {
					// Virtual invocation lets a Java-side override answer, and TransferLocalRef
					// frees the returned local reference once it has been converted.
					JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_build_arrayBLjava_util_Map_;
#pragma warning disable 0169
		static Delegate GetBuild_arrayBLjava_util_Map_Handler ()
		{
			if (cb_build_arrayBLjava_util_Map_ == null)
				cb_build_arrayBLjava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Build_arrayBLjava_util_Map_);
			return cb_build_arrayBLjava_util_Map_;
		}

		/// <summary>
		/// Copies the Java array and wraps the map before calling the managed Build, then writes
		/// the possibly changed bytes back into the Java array.
		/// </summary>
		static IntPtr n_Build_arrayBLjava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_image, IntPtr native__params)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.MultiPartFormBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] image = (byte[]) JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::System.Collections.Generic.IDictionary<string, string> @params = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native__params, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewArray (__this.Build (image, @params));
			if (image != null)
				JNIEnv.CopyArray (image, native_image);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='MultiPartFormBuilder']/method[@name='build' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("build", "([BLjava/util/Map;)[B", "GetBuild_arrayBLjava_util_Map_Handler")]
		public virtual unsafe byte[] Build (byte[] image, global::System.Collections.Generic.IDictionary<string, string> @params)
		{
			const string __id = "build.([BLjava/util/Map;)[B";
			// Both arguments become local references that the finally block must release even when
			// the call throws.
			IntPtr native_image = JNIEnv.NewArray (image);
			IntPtr native__params = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (@params);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_image);
				__args [1] = new JniArgumentValue (native__params);
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// A null image gives no native array, so there is nothing to copy back or delete.
				if (image != null) {
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
				JNIEnv.DeleteLocalRef (native__params);
				// Keeps the arguments reachable until the native call and the copy-back have
				// finished.
				global::System.GC.KeepAlive (image);
				global::System.GC.KeepAlive (@params);
			}
		}

		/// <summary>
		/// Holds the JNI class and method lookups that every member above uses.
		/// </summary>
		static readonly JniPeerMembers _members =
			new XAPeerMembers ("com/fenlaria/reader/livescanner/search/MultiPartFormBuilder", typeof (MultiPartFormBuilder));
	}
}
