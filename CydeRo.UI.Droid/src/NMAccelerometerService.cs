/*
 * Subscribing and unsubscribing both take _gate and then call UpdateListening, which compares
 * whether anyone is subscribed with _isListening, so the sensor manager is touched only when that
 * state flips. Once registered, the system calls OnSensorChanged for each reading. That method
 * builds one AccelerometerData per reading and raises it to the handlers stored at that moment.
 */
using System;
using Android.Content;
using Android.Hardware;
using CydeRo.Core;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Reports the accelerometer while anyone listens: the sensor listener is registered with the
    /// first subscriber and removed with the last one. Readings arrive in m/s² and are passed on
    /// in g.
    /// </summary>
    public class NMAccelerometerService : Java.Lang.Object, INMAccelerometerService, ISensorEventListener
    {
        private readonly object _gate = new object();
        private EventHandler<AccelerometerData> _accelerationChanged;
        /// <summary>
        /// True only after a registration succeeded, so a failed registration is tried again on the
        /// next subscribe or unsubscribe.
        /// </summary>
        private bool _isListening;

        public event EventHandler<AccelerometerData> AccelerationChanged
        {
            add
            {
                lock (_gate)
                {
                    _accelerationChanged += value;
                    // Inside the lock, so two threads subscribing at once cannot both register the
                    // listener.
                    UpdateListening();
                }
            }
            remove
            {
                lock (_gate)
                {
                    _accelerationChanged -= value;
                    UpdateListening();
                }
            }
        }

        private static SensorManager GetSensorManager() => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.GetSystemService(Context.SensorService) as SensorManager;

        private void UpdateListening()
        {
            var shouldListen = _accelerationChanged != null;
            // For example, a second subscriber finds the sensor already listening and returns
            // here.
            if (shouldListen == _isListening)
            {
                return;
            }

            var sensorManager = GetSensorManager();
            if (shouldListen)
            {
                // A device without an accelerometer has no sensor, and then nothing is reported.
                var accelerometer = sensorManager?.GetDefaultSensor(SensorType.Accelerometer);
                // RegisterListener returns false when the sensor cannot be used, and _isListening
                // then stays false.
                _isListening = accelerometer != null && sensorManager.RegisterListener(this, accelerometer, SensorDelay.Game);
            }
            else
            {
                sensorManager?.UnregisterListener(this);
                _isListening = false;
            }
        }

        public void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy)
        {
        }

        public void OnSensorChanged(SensorEvent e)
        {
            // For example, a device lying flat reads about 9.81 on z, which becomes about 1.0 g.
            var data = new AccelerometerData(
                e.Values[0] / SensorManager.GravityEarth,
                e.Values[1] / SensorManager.GravityEarth,
                e.Values[2] / SensorManager.GravityEarth,
                DateTime.Now);
            // The field is read once, so a handler removed at that moment does not lead to a null
            // call.
            _accelerationChanged?.Invoke(this, data);
        }
    }
}
