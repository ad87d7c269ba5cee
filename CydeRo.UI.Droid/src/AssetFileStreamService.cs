/*
 * Gives shared code access to files packaged as Android assets, through the application context.
 * An asset can be opened as a raw stream, read whole into a string, or turned into a file URL that
 * a web view can load. Errors are not passed on: opening returns null, and reading reports the
 * exception and yields an empty string.
 */
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    public class AssetFileStreamService : IAssetFileStreamService
    {
        public Context Context => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;

        public Stream Open(string assetPath)
        {
            try
            {
                // Any exception, including a missing asset, yields null. Callers must null-check
                // the stream and dispose it themselves.
                return Context.Assets.Open(assetPath);
            }
            catch
            {
                return null;
            }
        }

        public Task<string> ReadAssetResourceFile(string fileName)
        {
            var jsonAsString = string.Empty;

            try
            {
                using (var reader = new StreamReader(Context.Assets.Open(fileName)))
                {
                    jsonAsString = reader.ReadToEnd();
                }
            }
            catch (System.Exception exception)
            {
                Mvx.Resolve<IExceptionReportingService>().ReportException(exception);
            }

            // The task completes synchronously. On failure its result is the empty string set
            // above.
            return Task.FromResult(jsonAsString);
        }

        public string PathForAssetWithName(string assetName)
        {
            // For example, "data/a.json" becomes the android_asset file URL ending in
            // "data/a.json".
            return $"file:///android_asset/{assetName}";
        }
    }
}
