using System;

namespace CydeRo.Core
{
    /// <summary>
    /// One accelerometer reading: the acceleration along each device axis in g (1 g = 9.81 m/s²),
    /// gravity included. X points to the right of the screen, Y to its top and Z out of it.
    /// </summary>
    public class AccelerometerData
    {
        public AccelerometerData(double x, double y, double z, DateTime timestamp)
        {
            X = x;
            Y = y;
            Z = z;
            Timestamp = timestamp;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        /// <summary>
        /// When the reading was taken; the gesture detection measures durations with it.
        /// </summary>
        public DateTime Timestamp { get; private set; }
    }
}
