using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using CydeRo.Backend;
using CydeRo.Core;
using CydeRo.UI.Droid;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using Newtonsoft.Json;
using QuasaDex.Core.Core;
using Xunit;

// The app, MvvmCross and the Android stand-in keep process-wide state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CydeRo.Tests
{
    /// <summary>
    /// Test helper: the backend stand-in on 127.0.0.1 (one per test run), and the app started as
    /// Android starts it (CydeRoApplication, then the launcher SplashScreenView), each time as a new
    /// installation with folders of its own, pointed at the backend by its staging config.json.
    /// </summary>
    public static class TestApp
    {
        private static WebApplication _backend;

        public static string BackendUrl { get; private set; }

        public static Store Users => Backend.Services.GetRequiredService<Store>();

        public static WebApplication Backend
        {
            get
            {
                if (_backend == null)
                {
                    _backend = BackendServer.Build(new[] { "--urls", "http://127.0.0.1:0" });
                    _backend.StartAsync().GetAwaiter().GetResult();
                    BackendUrl = _backend.Urls.First();
                }
                return _backend;
            }
        }

        public static MvxAndroidViewPresenter Presenter => (MvxAndroidViewPresenter)Mvx.Resolve<IMvxAndroidViewPresenter>();

        // Not async: the app's services must reach the test's own flow of work (see Mvx's container).
        /// <summary>Starts the app from its launcher icon, or from a link opened in another app.</summary>
        public static Task<MvxAndroidViewPresenter> Start(string link = null)
        {
            var url = Backend.Urls.First();
            var root = Directory.CreateTempSubdirectory("cydero-test-").FullName;
            var externalStorage = Directory.CreateDirectory(Path.Combine(root, "external")).FullName;
            Environment.SetEnvironmentVariable("ANDROID_EXTERNAL_STORAGE", externalStorage);
            Environment.SetEnvironmentVariable("ANDROID_DATA_DIR", Path.Combine(root, "data"));
            File.WriteAllText(Path.Combine(externalStorage, "config.json"),
                JsonConvert.SerializeObject(new { soaUrl = url, webUrl = url, channelCode = "samplekitchen-app" }));
            return Restart(link);
        }

        /// <summary>Starts the app again on the same installation, as after its process ended.</summary>
        public static Task<MvxAndroidViewPresenter> Restart(string link = null)
        {
            MvxSingleton.ClearAllSingletons();
            ActivityHost.StartApplication(typeof(CydeRoApplication));
            var presenter = Presenter;
            IMvxViewModel onScreen = null;
            // What the views would do: the view model on top appears, the one it covers disappears.
            // Changes come from several threads; the screen takes them one at a time.
            var screen = new object();
            presenter.Changed += (sender, e) =>
            {
                lock (screen)
                {
                    var top = presenter.CurrentViewModel;
                    if (top == onScreen)
                        return;
                    (onScreen as NMViewModel)?.OnViewModelWillDisappear();
                    onScreen = top;
                    (top as NMViewModel)?.OnViewModelWillAppear();
                }
            };
            if (link == null)
                ActivityHost.Launch(typeof(SplashScreenView));
            else
                Assert.NotNull(Open(link));
            return Started(presenter);
        }

        private static async Task<MvxAndroidViewPresenter> Started(MvxAndroidViewPresenter presenter)
        {
            await Until(() => presenter.CurrentViewModel != null);
            return presenter;
        }

        /// <summary>Waits, as a person looking at the screen would, until the condition holds.</summary>
        public static async Task Until(Func<bool> condition, int seconds = 15)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, "timed out waiting for the app");
                await Task.Delay(20);
            }
        }

        /// <summary>The shown view model of the given type, once it is shown.</summary>
        public static async Task<T> Shown<T>() where T : class
        {
            await Until(() => Presenter.ShownViewModels.OfType<T>().Any());
            return Presenter.ShownViewModels.OfType<T>().Last();
        }

        /// <summary>
        /// Closes the what's-new pop-up a new installation shows shortly after the start, as a user
        /// would (its 400 ms delay would otherwise put it on top of the screens a test opens).
        /// </summary>
        public static async Task CloseWhatsNew()
        {
            await Shown<WhatsNewViewModel>();
            foreach (var popup in Presenter.ShownViewModels.OfType<WhatsNewViewModel>())
                popup.CloseCommand.Execute(null);
            await Until(() => !Presenter.ShownViewModels.OfType<WhatsNewViewModel>().Any());
        }

        /// <summary>Signs a new account of the backend, with the given roles, in through the app.</summary>
        public static async Task<User> LogIn(params string[] roles)
        {
            var email = Guid.NewGuid().ToString("N") + "@example.test";
            var user = Users.AddUser(email, "geheim123", "Anna", "Koch", roles);
            await Mvx.Resolve<IAuthenticationProcessService>().AuthenticateUser(email, "geheim123");
            return user;
        }

        /// <summary>The recipe items a list shows, also those inside its containers.</summary>
        public static IEnumerable<AbstractRecipeViewItem> Recipes(IEnumerable items)
        {
            foreach (var item in items)
            {
                if (item is AbstractRecipeViewItem recipe)
                {
                    yield return recipe;
                    continue;
                }
                var nested = item?.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0)
                    .Select(p => p.GetValue(item)).Where(v => v is AbstractRecipeViewItem || (v is IEnumerable && !(v is string)));
                foreach (var value in nested ?? Enumerable.Empty<object>())
                    foreach (var inner in Recipes(value as IEnumerable ?? new[] { value }))
                        yield return inner;
            }
        }

        /// <summary>A link opened in another app: Android hands it to the app's activity that takes it, if any.</summary>
        public static Activity Open(string link) => ActivityHost.Deliver(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(link)));

        /// <summary>The newest open alert, once one is open.</summary>
        public static async Task<Dialog> Alert()
        {
            await Until(() => Dialog.Shown != null);
            return Dialog.Shown;
        }
    }
}
