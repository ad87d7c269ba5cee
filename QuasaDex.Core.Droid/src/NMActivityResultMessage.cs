/*
 * Wraps the request code, result code and returned intent of an Android activity result in an
 * MvvmCross messenger message, so subscribers receive it without holding the activity.
 */
using Android.App;
using Android.Content;
using MvvmCross.Plugins.Messenger;

namespace QuasaDex.Core.Droid
{
    public class NMActivityResultMessage : MvxMessage
    {
        public NMActivityResultMessage(object sender, int requestCode, Result resultCode, Intent data) : base(sender)
        {
            RequestCode = requestCode;
            ResultCode = resultCode;
            Data = data;
        }

        public int RequestCode { get; private set; }
        public Result ResultCode { get; private set; }
        public Intent Data { get; private set; }
    }
}
