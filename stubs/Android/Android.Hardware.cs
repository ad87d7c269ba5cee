// Stand-in for Mono.Android (not served here): Android.Hardware sensor types. Plain: this device has no
// sensors, so none is found and no sensor reports.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Hardware
{
    [Register ("android/hardware/Sensor", DoNotGenerateAcw = true)]
    public sealed class Sensor : Java.Lang.Object
    {
        internal Sensor () { }
    }

    [Register ("android/hardware/SensorEvent", DoNotGenerateAcw = true)]
    public class SensorEvent : Java.Lang.Object
    {
        protected SensorEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public IList<float> Values { get; } = new float [3];
    }

    [Register ("android/hardware/SensorManager", DoNotGenerateAcw = true)]
    public abstract class SensorManager : Java.Lang.Object
    {
        public const float GravityEarth = 9.80665f;

        internal static readonly SensorManager Device = new NoSensorManager ();

        /// <summary>
        /// Every sensor type gives null and every registration gives false, so no listener is ever
        /// called, unlike Android, which returns the device's sensor of that type when it has one.
        /// </summary>
        public Sensor GetDefaultSensor ([GeneratedEnum] SensorType type) => null;
        public bool RegisterListener (ISensorEventListener listener, Sensor sensor, [GeneratedEnum] SensorDelay samplingPeriodUs) => false;
        public void UnregisterListener (ISensorEventListener listener) { }
    }

    sealed class NoSensorManager : SensorManager { }

    public enum SensorType
    {
        Accelerometer = 1,
        MagneticField = 2,
        Gyroscope = 4,
        Light = 5,
    }

    public enum SensorDelay
    {
        Fastest = 0,
        Game = 1,
        Ui = 2,
        Normal = 3,
    }

    public enum SensorStatus
    {
        NoContact = -1,
        Unreliable = 0,
        AccuracyLow = 1,
        AccuracyMedium = 2,
        AccuracyHigh = 3,
    }

    [Register ("android/hardware/SensorEventListener", "", "Android.Hardware.ISensorEventListenerInvoker")]
    public interface ISensorEventListener : IJavaObject
    {
        void OnAccuracyChanged (Sensor sensor, [GeneratedEnum] SensorStatus accuracy);
        void OnSensorChanged (SensorEvent e);
    }
}
