/*
 * Lets managed code call a Java object that implements the registration manager's Editor interface
 * through JNI. It also lets Java call back into a managed implementation of the same interface.
 * Each outgoing method looks up its Java method ID once per wrapper against class_ref, turns its
 * arguments into JNI references, calls the Java method, and wraps the returned object as an
 * editor, so calls can be chained before Commit returns a boolean. Each n_ method runs the
 * opposite path: it finds the managed object behind a Java handle, converts the JNI arguments,
 * calls the interface member and returns a local JNI reference. The Get…Handler methods build and
 * cache the delegates for those callbacks, and Dispose releases the class reference that the
 * constructor stores.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Registration {

	/// <summary>
	/// Binds this type to the Java interface's JNI name. DoNotGenerateAcw means no Java callable
	/// wrapper is emitted for it, because it only wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/registration/RegistrationManager$Editor", DoNotGenerateAcw=true)]
	internal class IRegistrationManagerEditorInvoker : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor {

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped instance. The constructor
		/// takes it and Dispose releases it. Every GetMethodID call below resolves against it, so
		/// it must be non-zero whenever an editor method is called.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Class reference for the Java Editor interface itself, read from _members. Validate uses
		/// it to check that a handle implements the interface. It differs from class_ref, which is
		/// the class of one particular instance.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the base Java.Lang.Object the same static peer-member table that java_class_ref
		/// and ThresholdType read.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the per-instance class reference to the base class, not the interface class held
		/// in _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type recorded in _members, which is this invoker type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed editor for a Java handle. transfer decides whether the wrapper takes
		/// over the given reference. For example, TransferLocalRef lets the wrapper delete a local
		/// reference once it has wrapped it, while DoNotTransfer leaves the reference with the
		/// caller.
		/// </summary>
		public static IRegistrationManagerEditor GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IRegistrationManagerEditor> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose Java object does not implement the Editor interface fails here with
			// an InvalidCastException naming both the actual Java class and the expected one,
			// rather than failing later when a method ID is looked up or called.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.salesforce.marketingcloud.registration.RegistrationManager.Editor"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global class reference is deleted only if one is held, and the field is then
			// zeroed, so a second Dispose does not delete the same reference twice. base.Dispose
			// runs last and handles the object handle itself.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs inside the base-constructor call, so an incompatible handle throws before
		/// the base class takes ownership of it.
		/// </summary>
		public IRegistrationManagerEditorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only in the current JNI frame.
			// It is promoted to a global reference so class_ref stays usable in later calls, and
			// the local one is then deleted so it does not take up a slot in the local reference
			// table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java calls to addTag on a managed implementation. It is static, so
		/// one delegate serves every instance.
		/// </summary>
		static Delegate cb_addTag_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first request and returns the same one afterwards. The cast
		/// picks the marshal delegate shape matching n_AddTag's parameters: the JNI environment,
		/// the Java this, one object argument and an object result.
		/// </summary>
		static Delegate GetAddTag_Ljava_lang_String_Handler ()
		{
			if (cb_addTag_Ljava_lang_String_ == null)
				cb_addTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddTag_Ljava_lang_String_);
			return cb_addTag_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls addTag on an object implemented in managed code. It looks up the
		/// managed peer and reads the Java string without taking ownership of Java's handles, calls
		/// AddTag, and converts the returned editor into a local reference that is handed to Java
		/// as the result.
		/// </summary>
		static IntPtr n_AddTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddTag (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for addTag. It is zero until the first call on this instance and reused
		/// afterwards. Being an instance field, each wrapper performs its own lookup against its
		/// own class_ref.
		/// </summary>
		IntPtr id_addTag_Ljava_lang_String_;
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor AddTag (string p0)
		{
			// The lookup uses the full JNI signature, one String in and an Editor out. The string
			// must match the Java declaration exactly, or the method ID cannot be resolved.
			if (id_addTag_Ljava_lang_String_ == IntPtr.Zero)
				id_addTag_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			// Creates a Java string as a local reference. It is deleted only after
			// CallObjectMethod returns, because Java reads it during the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// TransferLocalRef makes the returned wrapper own the local reference that
			// CallObjectMethod produced, so the result needs no separate DeleteLocalRef.
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_addTag_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate cb_addTags_Ljava_lang_Iterable_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as the addTag handler, here for the Iterable overload of addTags.
		/// </summary>
		static Delegate GetAddTags_Ljava_lang_Iterable_Handler ()
		{
			if (cb_addTags_Ljava_lang_Iterable_ == null)
				cb_addTags_Ljava_lang_Iterable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddTags_Ljava_lang_Iterable_);
			return cb_addTags_Ljava_lang_Iterable_;
		}

		/// <summary>
		/// The Iterable argument is wrapped as a managed Java.Lang.IIterable without taking
		/// ownership. It is not copied into a managed collection, so the managed implementation
		/// reads the Java iterable directly.
		/// </summary>
		static IntPtr n_AddTags_Ljava_lang_Iterable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.IIterable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddTags (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Kept separate from the String[] overload's ID because the two addTags methods have
		/// different JNI signatures.
		/// </summary>
		IntPtr id_addTags_Ljava_lang_Iterable_;
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor AddTags (global::Java.Lang.IIterable p0)
		{
			if (id_addTags_Ljava_lang_Iterable_ == IntPtr.Zero)
				id_addTags_Ljava_lang_Iterable_ = JNIEnv.GetMethodID (class_ref, "addTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			JValue* __args = stackalloc JValue [1];
			// A null iterable is sent as a zero handle, which Java receives as null. The existing
			// object handle is passed through, so unlike the string overloads no local reference
			// is created here and nothing is deleted after the call.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_addTags_Ljava_lang_Iterable_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_addTags_arrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAddTags_arrayLjava_lang_String_Handler ()
		{
			if (cb_addTags_arrayLjava_lang_String_ == null)
				cb_addTags_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddTags_arrayLjava_lang_String_);
			return cb_addTags_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Callback for the String[] overload of addTags coming from Java.
		/// </summary>
		static IntPtr n_AddTags_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java String[] into a new managed array. After the managed call,
			// the elements are copied back, so any changes the managed code made reach the Java
			// caller's array. When p0 is null, the copy-back is skipped.
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddTags (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_addTags_arrayLjava_lang_String_;
		/// <summary>
		/// Worked example: AddTags("a", "b") builds a two-element managed array. NewArray makes a
		/// Java String[] of length 2 and Java receives it. Afterwards, the elements in the Java
		/// array are copied back into the caller's array before the local array reference is
		/// deleted.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor AddTags (params string[] p0)
		{
			if (id_addTags_arrayLjava_lang_String_ == IntPtr.Zero)
				id_addTags_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_addTags_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Both the copy-back and the delete run only when p0 is not null. With a null params
			// array, both steps are skipped.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __rm;
		}

		static Delegate cb_clearAttribute_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetClearAttribute_Ljava_lang_String_Handler ()
		{
			if (cb_clearAttribute_Ljava_lang_String_ == null)
				cb_clearAttribute_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClearAttribute_Ljava_lang_String_);
			return cb_clearAttribute_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for clearAttribute. It marshals the same way as addTag: one string in, an
		/// editor handle out, and none of Java's handles are owned.
		/// </summary>
		static IntPtr n_ClearAttribute_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClearAttribute (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_clearAttribute_Ljava_lang_String_;
		/// <summary>
		/// Follows the same steps as AddTag against the clearAttribute method ID: a local string is
		/// created, passed, and deleted after the call returns.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor ClearAttribute (string p0)
		{
			if (id_clearAttribute_Ljava_lang_String_ == IntPtr.Zero)
				id_clearAttribute_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clearAttribute", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_clearAttribute_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate cb_clearAttributes_Ljava_lang_Iterable_;
#pragma warning disable 0169
		static Delegate GetClearAttributes_Ljava_lang_Iterable_Handler ()
		{
			if (cb_clearAttributes_Ljava_lang_Iterable_ == null)
				cb_clearAttributes_Ljava_lang_Iterable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClearAttributes_Ljava_lang_Iterable_);
			return cb_clearAttributes_Ljava_lang_Iterable_;
		}

		/// <summary>
		/// Callback for the Iterable overload of clearAttributes. The iterable is wrapped without
		/// ownership, as in addTags.
		/// </summary>
		static IntPtr n_ClearAttributes_Ljava_lang_Iterable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.IIterable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClearAttributes (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_clearAttributes_Ljava_lang_Iterable_;
		/// <summary>
		/// A null iterable becomes a zero handle. No local reference is made, so there is nothing
		/// to release afterwards.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor ClearAttributes (global::Java.Lang.IIterable p0)
		{
			if (id_clearAttributes_Ljava_lang_Iterable_ == IntPtr.Zero)
				id_clearAttributes_Ljava_lang_Iterable_ = JNIEnv.GetMethodID (class_ref, "clearAttributes", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_clearAttributes_Ljava_lang_Iterable_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_clearAttributes_arrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetClearAttributes_arrayLjava_lang_String_Handler ()
		{
			if (cb_clearAttributes_arrayLjava_lang_String_ == null)
				cb_clearAttributes_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClearAttributes_arrayLjava_lang_String_);
			return cb_clearAttributes_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Array callback for clearAttributes. Elements are copied into a managed string array
		/// before the call and written back afterwards when the array is not null.
		/// </summary>
		static IntPtr n_ClearAttributes_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClearAttributes (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_clearAttributes_arrayLjava_lang_String_;
		/// <summary>
		/// Like the params AddTags: one local Java array is created for the call, its contents are
		/// copied back into p0 afterwards, and then it is deleted.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor ClearAttributes (params string[] p0)
		{
			if (id_clearAttributes_arrayLjava_lang_String_ == IntPtr.Zero)
				id_clearAttributes_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clearAttributes", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_clearAttributes_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __rm;
		}

		static Delegate cb_clearTags;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type differs from the others because clearTags takes no argument; its
		/// callback receives only the JNI environment and the Java this.
		/// </summary>
		static Delegate GetClearTagsHandler ()
		{
			if (cb_clearTags == null)
				cb_clearTags = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ClearTags);
			return cb_clearTags;
		}

		/// <summary>
		/// With no argument to convert, the callback only finds the managed peer and returns a
		/// local handle to the editor that ClearTags produces.
		/// </summary>
		static IntPtr n_ClearTags (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ClearTags ());
		}
#pragma warning restore 0169

		IntPtr id_clearTags;
		/// <summary>
		/// No JValue buffer is needed because the Java method takes no parameters. The result is
		/// wrapped with TransferLocalRef like the other editor methods.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor ClearTags ()
		{
			if (id_clearTags == IntPtr.Zero)
				id_clearTags = JNIEnv.GetMethodID (class_ref, "clearTags", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_clearTags), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_commit;
#pragma warning disable 0169
		/// <summary>
		/// Commit's delegate type has a boolean result instead of an object reference, matching
		/// n_Commit.
		/// </summary>
		static Delegate GetCommitHandler ()
		{
			if (cb_commit == null)
				cb_commit = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Commit);
			return cb_commit;
		}

		/// <summary>
		/// Returns the managed boolean to Java as is. A primitive result needs no JNI reference
		/// handling.
		/// </summary>
		static bool n_Commit (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Commit ();
		}
#pragma warning restore 0169

		IntPtr id_commit;
		/// <summary>
		/// Commit is the only call in this class that returns a primitive rather than an editor.
		/// Its "()Z" signature declares a boolean return, and CallBooleanMethod must match that,
		/// because calling through the object-returning path would not fit the signature.
		/// </summary>
		public unsafe bool Commit ()
		{
			if (id_commit == IntPtr.Zero)
				id_commit = JNIEnv.GetMethodID (class_ref, "commit", "()Z");
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_commit);
		}

		static Delegate cb_removeTag_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemoveTag_Ljava_lang_String_Handler ()
		{
			if (cb_removeTag_Ljava_lang_String_ == null)
				cb_removeTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_RemoveTag_Ljava_lang_String_);
			return cb_removeTag_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for removeTag, marshalled the same way as addTag.
		/// </summary>
		static IntPtr n_RemoveTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RemoveTag (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_removeTag_Ljava_lang_String_;
		/// <summary>
		/// Creates a local Java string for p0, calls removeTag, deletes the string and returns the
		/// wrapped editor.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor RemoveTag (string p0)
		{
			if (id_removeTag_Ljava_lang_String_ == IntPtr.Zero)
				id_removeTag_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_removeTag_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate cb_removeTags_Ljava_lang_Iterable_;
#pragma warning disable 0169
		static Delegate GetRemoveTags_Ljava_lang_Iterable_Handler ()
		{
			if (cb_removeTags_Ljava_lang_Iterable_ == null)
				cb_removeTags_Ljava_lang_Iterable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_RemoveTags_Ljava_lang_Iterable_);
			return cb_removeTags_Ljava_lang_Iterable_;
		}

		/// <summary>
		/// Callback for the Iterable overload of removeTags. The Java iterable is wrapped without
		/// ownership.
		/// </summary>
		static IntPtr n_RemoveTags_Ljava_lang_Iterable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.IIterable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RemoveTags (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_removeTags_Ljava_lang_Iterable_;
		/// <summary>
		/// Passes the iterable's existing handle, or zero for null, so no local reference is
		/// created or deleted here.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor RemoveTags (global::Java.Lang.IIterable p0)
		{
			if (id_removeTags_Ljava_lang_Iterable_ == IntPtr.Zero)
				id_removeTags_Ljava_lang_Iterable_ = JNIEnv.GetMethodID (class_ref, "removeTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_removeTags_Ljava_lang_Iterable_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_removeTags_arrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemoveTags_arrayLjava_lang_String_Handler ()
		{
			if (cb_removeTags_arrayLjava_lang_String_ == null)
				cb_removeTags_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_RemoveTags_arrayLjava_lang_String_);
			return cb_removeTags_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Array callback for removeTags. The managed copy of the Java String[] is written back
		/// after the call when it is not null.
		/// </summary>
		static IntPtr n_RemoveTags_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RemoveTags (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_removeTags_arrayLjava_lang_String_;
		/// <summary>
		/// Uses the same round trip as the other params overloads: a Java array is created from p0,
		/// its contents are copied back into p0 after the call, and the local array reference is
		/// deleted.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor RemoveTags (params string[] p0)
		{
			if (id_removeTags_arrayLjava_lang_String_ == IntPtr.Zero)
				id_removeTags_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_removeTags_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __rm;
		}

		static Delegate cb_setAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the setAttribute overload that takes an Attribute object.
		/// </summary>
		static Delegate GetSetAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_Handler ()
		{
			if (cb_setAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_ == null)
				cb_setAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_);
			return cb_setAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_;
		}

		/// <summary>
		/// The Attribute argument is wrapped as its managed peer type without taking ownership, so
		/// Java keeps control of that reference.
		/// </summary>
		static IntPtr n_SetAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Salesforce.Marketingcloud.Registration.Attribute p0 = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.Attribute> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAttribute (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_;
		/// <summary>
		/// The Attribute's existing handle is passed, and a null Attribute goes to Java as a null
		/// reference. No temporary reference is created, so nothing is deleted after the call.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor SetAttribute (global::Com.Salesforce.Marketingcloud.Registration.Attribute p0)
		{
			if (id_setAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_ == IntPtr.Zero)
				id_setAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_ = JNIEnv.GetMethodID (class_ref, "setAttribute", "(Lcom/salesforce/marketingcloud/registration/Attribute;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_setAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_setAttribute_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Uses a different delegate type from the one-argument handlers because this setAttribute
		/// overload takes two object arguments.
		/// </summary>
		static Delegate GetSetAttribute_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setAttribute_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setAttribute_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_SetAttribute_Ljava_lang_String_Ljava_lang_String_);
			return cb_setAttribute_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts both Java strings to managed strings before calling the two-argument
		/// SetAttribute. Java keeps both references.
		/// </summary>
		static IntPtr n_SetAttribute_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAttribute (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setAttribute_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Two local strings are created. The JValue buffer holds p0 then p1 in the order of the
		/// JNI signature, and both strings are deleted only after the Java call returns.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor SetAttribute (string p0, string p1)
		{
			if (id_setAttribute_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setAttribute_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAttribute", "(Ljava/lang/String;Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_setAttribute_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __rm;
		}

		static Delegate cb_setAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the Attribute[] overload of setAttributes.
		/// </summary>
		static Delegate GetSetAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_Handler ()
		{
			if (cb_setAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_ == null)
				cb_setAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_);
			return cb_setAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_;
		}

		/// <summary>
		/// GetArray copies the Java Attribute[] into a managed array of Attribute peers. After the
		/// managed call, the elements are copied back into the Java array when the array is not
		/// null.
		/// </summary>
		static IntPtr n_SetAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Salesforce.Marketingcloud.Registration.Attribute[] p0 = (global::Com.Salesforce.Marketingcloud.Registration.Attribute[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Salesforce.Marketingcloud.Registration.Attribute));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAttributes (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_;
		/// <summary>
		/// Follows the same copy-in, copy-back, delete sequence as the string params overloads,
		/// with Attribute elements. For example, two attributes produce a Java array of length 2
		/// that lives only for this call.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor SetAttributes (params global::Com.Salesforce.Marketingcloud.Registration.Attribute[] p0)
		{
			if (id_setAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_ == IntPtr.Zero)
				id_setAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_ = JNIEnv.GetMethodID (class_ref, "setAttributes", "([Lcom/salesforce/marketingcloud/registration/Attribute;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_setAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_, __args), JniHandleOwnership.TransferLocalRef);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __rm;
		}

		static Delegate cb_setAttributes_Ljava_lang_Iterable_;
#pragma warning disable 0169
		static Delegate GetSetAttributes_Ljava_lang_Iterable_Handler ()
		{
			if (cb_setAttributes_Ljava_lang_Iterable_ == null)
				cb_setAttributes_Ljava_lang_Iterable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAttributes_Ljava_lang_Iterable_);
			return cb_setAttributes_Ljava_lang_Iterable_;
		}

		/// <summary>
		/// Callback for the Iterable overload of setAttributes. The iterable is passed to managed
		/// code as a wrapped Java object.
		/// </summary>
		static IntPtr n_SetAttributes_Ljava_lang_Iterable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.IIterable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAttributes (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setAttributes_Ljava_lang_Iterable_;
		/// <summary>
		/// A null iterable is sent as a zero handle. Only the iterable's existing handle is used,
		/// so no reference needs releasing.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor SetAttributes (global::Java.Lang.IIterable p0)
		{
			if (id_setAttributes_Ljava_lang_Iterable_ == IntPtr.Zero)
				id_setAttributes_Ljava_lang_Iterable_ = JNIEnv.GetMethodID (class_ref, "setAttributes", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_setAttributes_Ljava_lang_Iterable_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_setContactKey_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetContactKey_Ljava_lang_String_Handler ()
		{
			if (cb_setContactKey_Ljava_lang_String_ == null)
				cb_setContactKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetContactKey_Ljava_lang_String_);
			return cb_setContactKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for setContactKey. One Java string is converted and an editor handle is
		/// returned.
		/// </summary>
		static IntPtr n_SetContactKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetContactKey (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setContactKey_Ljava_lang_String_;
		/// <summary>
		/// Creates a local string for p0, calls setContactKey, and deletes the string before
		/// returning the wrapped editor.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor SetContactKey (string p0)
		{
			if (id_setContactKey_Ljava_lang_String_ == IntPtr.Zero)
				id_setContactKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setContactKey", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_setContactKey_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate cb_setSignedString_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSignedString_Ljava_lang_String_Handler ()
		{
			if (cb_setSignedString_Ljava_lang_String_ == null)
				cb_setSignedString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetSignedString_Ljava_lang_String_);
			return cb_setSignedString_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for setSignedString, marshalled like the other single-string callbacks.
		/// </summary>
		static IntPtr n_SetSignedString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor __this = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSignedString (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setSignedString_Ljava_lang_String_;
		/// <summary>
		/// Uses the same single-string pattern as SetContactKey, with its own cached method ID and
		/// signature.
		/// </summary>
		public unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor SetSignedString (string p0)
		{
			if (id_setSignedString_Ljava_lang_String_ == IntPtr.Zero)
				id_setSignedString_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSignedString", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_setSignedString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Shared peer-member table for the Java Editor interface. java_class_ref, JniPeerMembers
		/// and ThresholdType all read it. As a static readonly field with an initializer, it is set
		/// before any static member or constructor of this type runs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/registration/RegistrationManager$Editor", typeof (IRegistrationManagerEditorInvoker));
	}
}
