/*
 * Returns the device's external storage directory as a path string with a trailing slash appended.
 */
using Android.OS;
using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    public class ExternalStorageFilePathProvider : IExternalStorageFilePathProvider
    {
        public string StoragePath => $"{Environment.ExternalStorageDirectory}/";
    }
}
