using System;
using MvvmCross.Platform;

namespace CydeRo.Core
{
    /// <summary>
    /// Detects a knock on the side of the device, such as a tap with a spoon, from the
    /// accelerometer. A knock is a short spike of the X acceleration away from its resting value:
    /// a knock on the left edge pushes the device to the right (LeftToRight), one on the right
    /// edge to the left (RightToLeft). Longer changes, such as tilting the device, are taken as
    /// the new resting value instead.
    /// </summary>
    public class HitBySpoonService : IHitBySpoonService
    {
        private const double KnockThresholdInG = 0.5;
        /// <summary>
        /// Weight of each quiet reading in the resting value, so slow drifts are followed.
        /// </summary>
        private const double RestingValueSmoothingFactor = 0.1;
        private static readonly TimeSpan MaxKnockDuration = TimeSpan.FromMilliseconds(150);
        /// <summary>
        /// The device swings back after a knock, which gives a spike the other way; it is not
        /// counted as a knock of its own.
        /// </summary>
        private static readonly TimeSpan QuietPeriodAfterKnock = TimeSpan.FromMilliseconds(500);

        private readonly INMAccelerometerService _accelerometerService;

        private double? _restingX;
        private DateTime? _spikeStart;
        private int _spikeSign;
        private DateTime _lastKnock = DateTime.MinValue;

        public HitBySpoonService(INMAccelerometerService accelerometerService)
        {
            _accelerometerService = accelerometerService;
        }

        public event EventHandler<HitBySpoonDirection> HitDetected;

        private string MvxTraceTag => nameof(HitBySpoonService);

        /// <summary>
        /// Starts from a fresh resting value; calling it twice listens only once.
        /// </summary>
        public void StartGestureRecognition()
        {
            _accelerometerService.AccelerationChanged -= OnAccelerationChanged;
            _restingX = null;
            _spikeStart = null;
            _accelerometerService.AccelerationChanged += OnAccelerationChanged;
        }

        public void StopGestureRecognition()
        {
            _accelerometerService.AccelerationChanged -= OnAccelerationChanged;
        }

        private void OnAccelerationChanged(object sender, AccelerometerData data)
        {
            if (_restingX == null)
            {
                _restingX = data.X;
                return;
            }

            var deltaX = data.X - _restingX.Value;
            var isSpiking = Math.Abs(deltaX) >= KnockThresholdInG;

            if (_spikeStart == null)
            {
                if (!isSpiking)
                {
                    _restingX += RestingValueSmoothingFactor * deltaX;
                }
                else if (data.Timestamp - _lastKnock >= QuietPeriodAfterKnock)
                {
                    _spikeStart = data.Timestamp;
                    _spikeSign = Math.Sign(deltaX);
                }
            }
            else if (data.Timestamp - _spikeStart.Value > MaxKnockDuration)
            {
                // Too long for a knock: the device was moved or tilted.
                _restingX = data.X;
                _spikeStart = null;
            }
            else if (!isSpiking || Math.Sign(deltaX) != _spikeSign)
            {
                // Back to rest, or already swinging back the other way.
                _spikeStart = null;
                _lastKnock = data.Timestamp;

                var direction = _spikeSign > 0 ? HitBySpoonDirection.LeftToRight : HitBySpoonDirection.RightToLeft;
                Mvx.TaggedTrace(MvxTraceTag, "Knock detected: " + direction);
                HitDetected?.Invoke(this, direction);
            }
        }
    }
}
