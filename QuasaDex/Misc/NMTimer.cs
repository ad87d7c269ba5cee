using System;
using System.Threading;

namespace QuasaDex.Misc.Core.Timer
{
    /// <summary>
    /// Runs the callback once, the given number of milliseconds after Start, unless it is
    /// cancelled before.
    /// </summary>
    public class NMTimer
    {
        private readonly int _millis;
        private readonly Action _callback;
        private readonly object _lock = new object();
        private System.Threading.Timer _timer;

        public NMTimer(int millis, Action callback)
        {
            _millis = millis;
            _callback = callback;
        }

        public void Start()
        {
            lock (_lock)
            {
                _timer?.Dispose();
                _timer = new System.Threading.Timer(_ => Fire(), null, _millis, Timeout.Infinite);
            }
        }

        public void Cancel()
        {
            lock (_lock)
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        private void Fire()
        {
            lock (_lock)
            {
                // A cancelled timer may still have a callback queued; it does nothing.
                if (_timer == null)
                {
                    return;
                }
                _timer.Dispose();
                _timer = null;
            }
            _callback();
        }
    }
}
