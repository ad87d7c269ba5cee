/*
 * Binds a Java sensor listener that is built from an Android Context, implements
 * ISensorEventListener, and exposes register, unregister and an isPhoneMoving flag. Managed calls
 * forward to the Java methods through the shared peer-member table, while Java reaches managed
 * overrides through the n_ callbacks, which rebuild managed wrappers for the sensor, the event and
 * the accuracy value. The sensor callbacks and IsPhoneMoving all act on the same Java object, so
 * any state behind the flag lives on the Java side and is read afresh on every access.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenlaria.Reader.Livescanner.Sensors {
	/// <java-name>
	/// com/fenlaria/reader/livescanner/sensors/AccelerationListener
	/// </java-name>
	[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sensors/AccelerationListener", DoNotGenerateAcw=true)]
	public class AccelerationListener : global::Java.Lang.Object, global::Android.Hardware.ISensorEventListener {
		/// <summary>
		/// Shared JNI lookup table for the listener class; the constructor and every forwarded call
		/// resolve their IDs here.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/fenlaria/reader/livescanner/sensors/AccelerationListener", typeof (AccelerationListener));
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

		protected AccelerationListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The public constructor needs a Context because the Java constructor it runs has the
		/// (Landroid/content/Context;)V signature.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe AccelerationListener (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a managed subclass is being attached to a Java object that
			// already exists, so the Context goes unused in that case.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as a Java null reference; the same argument array goes to
				// both the start and finish steps, so whichever one runs the Java constructor has
				// it.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the Context wrapper alive until the Java constructor is done with its
				// handle.
				global::System.GC.KeepAlive (context);
			}
		}

		static global::System.Delegate cb_isPhoneMoving;
#pragma warning disable 0169
		static Delegate GetIsPhoneMovingHandler ()
		{
			if (cb_isPhoneMoving == null)
				cb_isPhoneMoving = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPhoneMoving);
			return cb_isPhoneMoving;
		}

		/// <summary>
		/// Returns Java's boolean as it is; a primitive result needs no handle conversion.
		/// </summary>
		static bool n_IsPhoneMoving (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.IsPhoneMoving;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read makes a JNI call to isPhoneMoving, so the value reflects Java's state at that
		/// moment and nothing is cached here; the Register attribute sits on the getter because on
		/// the Java side this is a method.
		/// </summary>
		public virtual unsafe bool IsPhoneMoving {
			[global::Android.Runtime.Register ("isPhoneMoving", "()Z", "GetIsPhoneMovingHandler")]
			get {
				const string __id = "isPhoneMoving.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static global::System.Delegate cb_onAccuracyChanged_Landroid_hardware_Sensor_I;
#pragma warning disable 0169
		static Delegate GetOnAccuracyChanged_Landroid_hardware_Sensor_IHandler ()
		{
			if (cb_onAccuracyChanged_Landroid_hardware_Sensor_I == null)
				cb_onAccuracyChanged_Landroid_hardware_Sensor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnAccuracyChanged_Landroid_hardware_Sensor_I);
			return cb_onAccuracyChanged_Landroid_hardware_Sensor_I;
		}

		/// <summary>
		/// Callback from Java; the accuracy int is cast straight to SensorStatus, so a number with
		/// no named member still arrives unchanged as that number.
		/// </summary>
		static void n_OnAccuracyChanged_Landroid_hardware_Sensor_I (IntPtr jnienv, IntPtr native__this, IntPtr native_sensor, int native_accuracy)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Hardware.Sensor? sensor = global::Java.Lang.Object.GetObject<global::Android.Hardware.Sensor> (native_sensor, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Hardware.SensorStatus accuracy = (global::Android.Hardware.SensorStatus) native_accuracy;
			__this.OnAccuracyChanged (sensor!, accuracy);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("onAccuracyChanged", "(Landroid/hardware/Sensor;I)V", "GetOnAccuracyChanged_Landroid_hardware_Sensor_IHandler")]
		public virtual unsafe void OnAccuracyChanged (global::Android.Hardware.Sensor? sensor, [global::Android.Runtime.GeneratedEnum] global::Android.Hardware.SensorStatus accuracy)
		{
			const string __id = "onAccuracyChanged.(Landroid/hardware/Sensor;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((sensor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sensor).Handle);
				__args [1] = new JniArgumentValue ((int) accuracy);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (sensor);
			}
		}

		static global::System.Delegate cb_onSensorChanged_Landroid_hardware_SensorEvent_;
#pragma warning disable 0169
		static Delegate GetOnSensorChanged_Landroid_hardware_SensorEvent_Handler ()
		{
			if (cb_onSensorChanged_Landroid_hardware_SensorEvent_ == null)
				cb_onSensorChanged_Landroid_hardware_SensorEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSensorChanged_Landroid_hardware_SensorEvent_);
			return cb_onSensorChanged_Landroid_hardware_SensorEvent_;
		}

		/// <summary>
		/// Callback from Java for each sensor event; the event wrapper does not take the reference,
		/// which stays owned by Java.
		/// </summary>
		static void n_OnSensorChanged_Landroid_hardware_SensorEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Hardware.SensorEvent? e = global::Java.Lang.Object.GetObject<global::Android.Hardware.SensorEvent> (native_e, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnSensorChanged (e!);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("onSensorChanged", "(Landroid/hardware/SensorEvent;)V", "GetOnSensorChanged_Landroid_hardware_SensorEvent_Handler")]
		public virtual unsafe void OnSensorChanged (global::Android.Hardware.SensorEvent? e)
		{
			// Forwards to Java's onSensorChanged; a managed override that calls base reaches the
			// Java implementation through this method.
			const string __id = "onSensorChanged.(Landroid/hardware/SensorEvent;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (e);
			}
		}

		static global::System.Delegate cb_register;
#pragma warning disable 0169
		static Delegate GetRegisterHandler ()
		{
			if (cb_register == null)
				cb_register = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Register);
			return cb_register;
		}

		static void n_Register (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Register ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's register with no arguments; a managed override is reached from Java
		/// through n_Register.
		/// </summary>
		[global::Android.Runtime.Register ("register", "()V", "GetRegisterHandler")]
		public virtual unsafe void Register ()
		{
			const string __id = "register.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static global::System.Delegate cb_unregister;
#pragma warning disable 0169
		static Delegate GetUnregisterHandler ()
		{
			if (cb_unregister == null)
				cb_unregister = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Unregister);
			return cb_unregister;
		}

		static void n_Unregister (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenlaria.Reader.Livescanner.Sensors.AccelerationListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Unregister ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's unregister; like Register it carries no arguments, so nothing has to
		/// be kept alive during the call.
		/// </summary>
		[global::Android.Runtime.Register ("unregister", "()V", "GetUnregisterHandler")]
		public virtual unsafe void Unregister ()
		{
			const string __id = "unregister.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
	}
}
