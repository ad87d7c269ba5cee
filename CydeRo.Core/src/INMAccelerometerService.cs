/*
 * Publishes accelerometer readings as AccelerometerData through a single event.
 */
using System;

namespace CydeRo.Core
{
    public interface INMAccelerometerService
    {
        event EventHandler<AccelerometerData> AccelerationChanged;
    }
}
