/*
 * Starts and stops a scan and reports results through two events: error state changes and
 * detections.
 */
using System;

namespace CydeRo.Core
{
    public interface IRecipeScanProcessService
    {
        event EventHandler<ErrorStateChangedEventArgs> ErrorStateChanged;
        event EventHandler<SomethingDetectedEventArgs> SomethingDetected;

        void StartScan();
        void StopScan();
    }
}
