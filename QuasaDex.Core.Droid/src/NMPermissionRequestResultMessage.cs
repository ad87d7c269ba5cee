/*
 * Wraps the request code, the requested permissions and their matching grant results of an Android
 * runtime permission request in an MvvmCross messenger message for subscribers elsewhere in the
 * app.
 */
using Android.Content.PM;
using MvvmCross.Plugins.Messenger;

namespace QuasaDex.Core.Droid
{
    public class NMPermissionRequestResultMessage : MvxMessage
    {
        public NMPermissionRequestResultMessage(object sender, int requestCode, string[] permissions, Permission[] grantResults) : base(sender)
        {
            RequestCode = requestCode;
            Permissions = permissions;
            GrantResults = grantResults;
        }

        public int RequestCode { get; private set; }
        public string[] Permissions { get; private set; }
        public Permission[] GrantResults { get; private set; }
    }
}
