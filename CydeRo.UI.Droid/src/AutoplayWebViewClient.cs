/*
 * When constructed with fakeClick true, simulates a single tap at the centre of the WebView after
 * the first page finishes loading. It leaves every URL navigation to the WebView itself.
 */
using Android.OS;
using Android.Webkit;
using Android.Views;

namespace CydeRo.UI.Droid
{
    public class AutoplayWebViewClient : WebViewClient
    {
        bool _fakeClick;
        public AutoplayWebViewClient(bool fakeClick)
        {
            _fakeClick = fakeClick;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            if (_fakeClick)
            {
                // The flag is cleared before dispatching, so later page loads such as redirects or
                // in-page navigation do not tap again.
                _fakeClick = false;

                long eventDuration = 100; //ms
                long now = SystemClock.UptimeMillis();
                // Integer division happens before the float conversion, so an odd width of 1081
                // gives x = 540.
                float x = view.Width / 2;
                float y = view.Height / 2;

                // The down event runs from now to now+100 ms, and the up event starts at now+101
                // ms and ends at now+200 ms, so together they form one short tap.
                var down = MotionEvent.Obtain(now, now + eventDuration, MotionEventActions.Down, x, y, 0);
                var up = MotionEvent.Obtain(now + eventDuration + 1, now + eventDuration * 2, MotionEventActions.Up, x, y, 0);

                view.DispatchTouchEvent(down);
                view.DispatchTouchEvent(up);
            }
        }

        /// <summary>
        /// Returning false lets the WebView load every requested URL itself.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return false;
        }
    }
}
