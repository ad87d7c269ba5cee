/*
 * Reports detected hits with a HitBySpoonDirection through an event; recognition is started and
 * stopped by separate calls.
 */
using System;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Core.Core;

namespace CydeRo.Core {
    public interface IHitBySpoonService {
        event EventHandler<HitBySpoonDirection> HitDetected;

        void StartGestureRecognition();

        void StopGestureRecognition();
    }
}
