// Stand-in for MvvmCross 5's Android parts (not served here): the File plugin's Android adaptation.
using Android.App;
using MvvmCross.Platform;

namespace MvvmCross.Plugins.File.Droid
{
    // The store is rooted in the application's files folder, as on a phone.
    public class Plugin : MvvmCross.Platform.Plugins.IMvxPlugin
    {
        public void Load()
        {
            var store = new MvxFileStore(Application.Context.FilesDir.AbsolutePath);
            Mvx.RegisterSingleton<IMvxFileStore>(store);
            Mvx.RegisterSingleton<IMvxFileStoreAsync>(store);
        }
    }
}
