/*
 * Wraps a Java search-result section object for .NET on Android. It exposes the object's header,
 * id, search-result id and linked list of items as properties, and adds an addItem call. Each
 * managed getter, setter and method looks up the Java method by name and JNI signature through one
 * shared static peer-members table, then invokes it on the Java instance. In the other direction,
 * the static n_ methods receive calls from Java, find the managed wrapper for the incoming handle
 * and forward to the virtual member, so an override in a managed subclass is what runs. The
 * Get...Handler methods build those callback delegates on first request and cache them in static
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Search {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchResultSection']"
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/search/SearchResultSection", DoNotGenerateAcw=true)]
	public class SearchResultSection : global::Java.Lang.Object {


		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchResultSection']/method[@name='getHeader' and count(parameter)=0]"
		public virtual unsafe string Header {
			// The Register attribute ties the getter to the Java getHeader method and names the
			// handler method that supplies the callback delegate used when Java calls it.
			[Register ("getHeader", "()Ljava/lang/String;", "GetGetHeaderHandler")]
			get {
				// The id joins the Java method name to its JNI signature, and the lookup needs
				// both to match the Java class exactly; the other ids in this class follow the
				// same pattern.
				const string __id = "getHeader.()Ljava/lang/String;";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets the string conversion take over the local reference
					// the call returned and release it, so nothing is left for this method to
					// free.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setHeader", "(Ljava/lang/String;)V", "GetSetHeader_Ljava_lang_String_Handler")]
			set {
				const string __id = "setHeader.(Ljava/lang/String;)V";
			
				// The Java string is created before the call and deleted in the finally block, so
				// its local reference is released even if the Java setter throws.
				IntPtr native_header = JNIEnv.NewString (value);
				try {
					// The one-element argument array lives on the stack and is only valid for the
					// duration of this call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_header);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_header);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchResultSection']/method[@name='getId' and count(parameter)=0]"
		public virtual unsafe long Id {
			[Register ("getId", "()J", "GetGetIdHandler")]
			get {
				const string __id = "getId.()J";
			
				// A C# long maps directly to the Java J type, so the value needs no handle
				// conversion or cleanup.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
			[Register ("setId", "(J)V", "GetSetId_JHandler")]
			set {
				const string __id = "setId.(J)V";
			
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchResultSection']/method[@name='getItems' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.LinkedList Items {
			[Register ("getItems", "()Ljava/util/LinkedList;", "GetGetItemsHandler")]
			get {
				const string __id = "getItems.()Ljava/util/LinkedList;";
			
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject returns a managed wrapper for the returned Java LinkedList and
					// takes ownership of its local reference.
					return global::Java.Lang.Object.GetObject<global::Java.Util.LinkedList> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchResultSection']/method[@name='getSearchResultId' and count(parameter)=0]"
		public virtual unsafe long SearchResultId {
			[Register ("getSearchResultId", "()J", "GetGetSearchResultIdHandler")]
			get {
				const string __id = "getSearchResultId.()J";
			
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
			[Register ("setSearchResultId", "(J)V", "GetSetSearchResultId_JHandler")]
			set {
				const string __id = "setSearchResultId.(J)V";
			
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// This single table is shared by all instances. It resolves the Java class by its JNI name
		/// and caches the method lookups that every property, method, constructor and callback in
		/// this class relies on.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/search/SearchResultSection", typeof (SearchResultSection));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}


		/// <summary>
		/// ThresholdClass and ThresholdType identify the Java class and managed type these bindings
		/// were declared for, and both are read from the shared members table.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists; transfer states whether the new wrapper
		/// takes ownership of the given reference.
		/// </summary>
		protected SearchResultSection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchResultSection']/constructor[@name='SearchResultSection' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SearchResultSection () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set when the Java side created the object first; returning
			// here avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;
			const string __id = "()V";
			// GetType is used rather than this class, so a managed subclass gets a Java instance
			// created for its own type.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The handle is bound before FinishCreateInstance runs the Java constructor, so any
			// callbacks made during construction can reach this wrapper.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// One cached delegate per Java-callable member. Each stays null until its handler method
		/// below is first called, and is reused after that.
		/// </summary>
		static Delegate cb_getHeader;
		static Delegate cb_setHeader_Ljava_lang_String_;
		static Delegate cb_getId;
		static Delegate cb_setId_J;
		static Delegate cb_getItems;
		static Delegate cb_getSearchResultId;
		static Delegate cb_setSearchResultId_J;
		static Delegate cb_addItem_Lcom_fenlaria_reader_livescanner_search_SearchResultItem_;
		static IntPtr n_GetHeader (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this-reference belongs to the Java caller and must
			// not be released here.
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A new Java string is created from the managed header and returned to Java as the
			// result.
			return JNIEnv.NewString (__this.Header);
		}

		static void n_SetHeader_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_header)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming string reference is owned by Java, so it is read without taking
			// ownership.
			string header = JNIEnv.GetString (native_header, JniHandleOwnership.DoNotTransfer);
			__this.Header = header;
		}

		static long n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Id;
		}

		static void n_SetId_J (IntPtr jnienv, IntPtr native__this, long id)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Id = id;
		}

		static IntPtr n_GetItems (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a local reference to the list that the managed getter
			// returned.
			return JNIEnv.ToLocalJniHandle (__this.Items);
		}

		static long n_GetSearchResultId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SearchResultId;
		}

		static void n_SetSearchResultId_J (IntPtr jnienv, IntPtr native__this, long searchResultId)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SearchResultId = searchResultId;
		}

		static bool n_AddItem_Lcom_fenlaria_reader_livescanner_search_SearchResultItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item)
		{
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultSection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The item wrapper is looked up without taking ownership of Java's argument reference.
			global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultItem item = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultItem> (native_item, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddItem (item);
			return __ret;
		}

#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate on first request and then returns the same instance; the
		/// other handler methods below follow the same pattern.
		/// </summary>
		static Delegate GetGetHeaderHandler ()
		{
			if (cb_getHeader == null)
				cb_getHeader = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHeader);
			return cb_getHeader;
		}

		static Delegate GetSetHeader_Ljava_lang_String_Handler ()
		{
			if (cb_setHeader_Ljava_lang_String_ == null)
				cb_setHeader_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetHeader_Ljava_lang_String_);
			return cb_setHeader_Ljava_lang_String_;
		}

		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetId);
			return cb_getId;
		}

		static Delegate GetSetId_JHandler ()
		{
			if (cb_setId_J == null)
				cb_setId_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetId_J);
			return cb_setId_J;
		}

		static Delegate GetGetItemsHandler ()
		{
			if (cb_getItems == null)
				cb_getItems = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetItems);
			return cb_getItems;
		}

		static Delegate GetGetSearchResultIdHandler ()
		{
			if (cb_getSearchResultId == null)
				cb_getSearchResultId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetSearchResultId);
			return cb_getSearchResultId;
		}

		static Delegate GetSetSearchResultId_JHandler ()
		{
			if (cb_setSearchResultId_J == null)
				cb_setSearchResultId_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetSearchResultId_J);
			return cb_setSearchResultId_J;
		}

		static Delegate GetAddItem_Lcom_fenlaria_reader_livescanner_search_SearchResultItem_Handler ()
		{
			if (cb_addItem_Lcom_fenlaria_reader_livescanner_search_SearchResultItem_ == null)
				cb_addItem_Lcom_fenlaria_reader_livescanner_search_SearchResultItem_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AddItem_Lcom_fenlaria_reader_livescanner_search_SearchResultItem_);
			return cb_addItem_Lcom_fenlaria_reader_livescanner_search_SearchResultItem_;
		}



		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenlaria.reader.livescanner.search']/class[@name='SearchResultSection']/method[@name='addItem' and count(parameter)=1 and parameter[1][@type='com.fenlaria.reader.livescanner.search.SearchResultItem']]"
		[Register ("addItem", "(Lcom/fenlaria/reader/livescanner/search/SearchResultItem;)Z", "GetAddItem_Lcom_fenlaria_reader_livescanner_search_SearchResultItem_Handler")]
		public virtual unsafe bool AddItem (global::Com.Fenlaria.Reader.Livescanner.Search.SearchResultItem item)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null item is passed to Java as a null reference instead of dereferencing a
				// missing handle.
				__args [0] = new JniArgumentValue (item == null ? IntPtr.Zero : ((global::Java.Lang.Object) item).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("addItem.(Lcom/fenlaria/reader/livescanner/search/SearchResultItem;)Z", this, __args);
				return __rm;
			} finally {
				// KeepAlive keeps the item wrapper reachable until the Java call has returned, so
				// its handle stays valid for the whole call.
				GC.KeepAlive (item);
			}
		}

#pragma warning restore 0169
	}
}
