/*
 * Wraps a Java KEvent object so that managed code can read and replace the Search it holds.
 * Managed calls go through the static _members table, which finds the Java class and methods by
 * JNI name and signature. Java calls come back in through the n_ callbacks. Their delegates are
 * built by the connector methods named in the Register attributes, which lets Java reach an
 * override of Search in a managed subclass.
 */
using System;
using Android.Runtime;
using Java.Interop;

// This file was automatically generated and will be overwritten each time you rebuild your project.
// Please do not make changes to this file.
namespace Com.Fenlaria.Reader.Livescanner.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk']/class[@name='KEvent']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/KEvent", DoNotGenerateAcw=true)]
	public partial class KEvent : global::Java.Lang.Object {

		public virtual unsafe global::Com.Fenlaria.Reader.Livescanner.Search.Search Search {
			[Register ("getSearch", "()Lcom/fenlaria/reader/livescanner/search/Search;", "GetGetSearchHandler")]
			get {
				const string __id = "getSearch.()Lcom/fenlaria/reader/livescanner/search/Search;";

				// The getter passes no arguments and receives a local reference from Java.
				// TransferLocalRef hands that reference to the wrapper GetObject returns, so
				// nothing here has to release it.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSearch", "(Lcom/fenlaria/reader/livescanner/search/Search;)V", "GetSetSearch_Lcom_fenlaria_reader_livescanner_search_Search_Handler")]
			set {
				const string __id = "setSearch.(Lcom/fenlaria/reader/livescanner/search/Search;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null Search is passed to Java as a zero handle, which Java sees as null.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed Search wrapper reachable until the Java call returns, so a
					// collection cannot free its handle while Java is still using it.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		internal static IntPtr class_ref {
			get {
				// The JNI class reference comes from the shared _members table, so every instance
				// returns the same value.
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
		/// Binds this wrapper to a Java object that already exists instead of creating one. The
		/// transfer value says whether this wrapper takes over the given reference.
		/// </summary>
		protected KEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.sdk']/class[@name='KEvent']/constructor[@name='KEvent' and count(parameter)=1 and parameter[1][@type='com.fenlaria.reader.livescanner.search.Search']]"
		[Register (".ctor", "(Lcom/fenlaria/reader/livescanner/search/Search;)V", "")]
		public unsafe KEvent (global::Com.Fenlaria.Reader.Livescanner.Search.Search search) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Lcom/fenlaria/reader/livescanner/search/Search;)V";

			// A nonzero handle here means a Java object is already bound to this wrapper, so a
			// second one is not created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((search == null) ? IntPtr.Zero : search.Handle);
				// Creates the Java object for the runtime type of this wrapper, which may be a
				// managed subclass. The handle is attached before FinishCreateInstance, so
				// construction finishes with the peer already bound.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (search);
			}
		}

		static Delegate cb_getSearch;
#pragma warning disable 0169
		static Delegate GetGetSearchHandler ()
		{
			// The delegate is created on the first request and the same one is returned
			// afterwards.
			if (cb_getSearch == null)
				cb_getSearch = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSearch);
			return cb_getSearch;
		}

		static IntPtr n_GetSearch (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the Java caller, and the
			// wrapper found for it must not release it.
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads through the virtual property so that a managed override supplies the answer.
			// The result is handed back as a new local reference for Java to own.
			return JNIEnv.ToLocalJniHandle (__this.Search);
		}
#pragma warning restore 0169

		static Delegate cb_setSearch_Lcom_fenlaria_reader_livescanner_search_Search_;
#pragma warning disable 0169
		static Delegate GetSetSearch_Lcom_fenlaria_reader_livescanner_search_Search_Handler ()
		{
			if (cb_setSearch_Lcom_fenlaria_reader_livescanner_search_Search_ == null)
				cb_setSearch_Lcom_fenlaria_reader_livescanner_search_Search_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSearch_Lcom_fenlaria_reader_livescanner_search_Search_);
			return cb_setSearch_Lcom_fenlaria_reader_livescanner_search_Search_;
		}

		static void n_SetSearch_Lcom_fenlaria_reader_livescanner_search_Search_ (IntPtr jnienv, IntPtr native__this, IntPtr native_search)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming reference is again left owned by Java. A zero handle becomes a null
			// value, which matches the setter's handling of null.
			global::Com.Fenlaria.Reader.Livescanner.Search.Search value = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.Search> (native_search, JniHandleOwnership.DoNotTransfer);
			__this.Search = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// There is one member table per class, built when the type is first initialized. Every
		/// property call, constructor and class_ref above resolves its Java method through it,
		/// using the name and signature strings.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/KEvent", typeof (KEvent));
	}
}
