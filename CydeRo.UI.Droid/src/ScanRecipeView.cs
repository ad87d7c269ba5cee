/*
 * A portrait activity that hosts the live image scanner, with results shown in a horizontal
 * RecyclerView. The scanner view is created before the layout is set, and is registered as a
 * lifecycle observer and as the recognition callback. A recognized image is flattened into
 * RecipeScanResult objects and published as a RecipeScannedMessage. Unrecognized images are
 * ignored. The view model triggers scrolling back to the first result through a binding, and the
 * back button runs its close command.
 */
using Android.App;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Com.Fenlaria.Reader.Livescanner.Search;
using Com.Fenlaria.Reader.Livescanner.Sdk;
using CydeRo.ShortcutSDK.Droid;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using CydeRo.Core;
using System.Collections.Generic;

namespace CydeRo.UI.Droid
{
    [Activity(Theme = "@style/Theme.CydeRo.ScanActivity",
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ScanRecipeView : BBAppCompatActivity<ScanRecipeViewModel>, IRecognitionCallbacks
    {
        private RecyclerView _rvList;
        
        private BBScannerView _scannerView;
        
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            
            //Setup UI which can be initialized before SetContentView
            SetupUIBeforeSetContentView();
            
            //SetContentView
            SetContentView(Resource.Layout.view_recipesscan);
            
            //Setup UI:
            SetupUI();
            
            // Bindings come last because the scroll action uses _rvList, which SetupUI assigns.
            CreateBindings();
        }
        
        public override void OnBackPressed()
        {
            // Replaces the default back behavior. If no ViewModel is attached, pressing back does
            // nothing.
            ViewModel?.CloseCommand.Execute();
        }
        
        /*
        Setup UI which can be initialized before SetContentView
        */
        void SetupUIBeforeSetContentView()
        {
            _scannerView = new BBScannerView(this);
            
            _scannerView.SetRecognitionCallbacks(this);
            
            // Registering the scanner as an observer lets it receive this activity's lifecycle
            // events.
            Lifecycle.AddObserver(_scannerView);
            
            Window.ClearFlags(WindowManagerFlags.Fullscreen);
        }

        void SetupUI()
        {
            _rvList = FindViewById<RecyclerView>(Resource.Id.rvList);
            _rvList.SetLayoutManager(new LinearLayoutManager(
                this, LinearLayoutManager.Horizontal, false));
        }

        void CreateBindings()
        {
            // Any non-null value triggers a smooth scroll to position 0. Null is ignored.
            System.Action<object> scrollToFirstItemAction = (obj) =>
            {
                if (obj != null)
                    _rvList.SmoothScrollToPosition(0);
            };

            var bindingSet =
                this.CreateBindingSet<ScanRecipeView, ScanRecipeViewModel>();
            // Binds the action's "Object" target to ScrollToFirstItem, so each change of that
            // property invokes the action.
            bindingSet.Bind(scrollToFirstItemAction).For("Object")
                .To(vm => vm.ScrollToFirstItem);
            bindingSet.Apply();
        }

        public void OnImageRecognized(KEvent p0)
        {
            var results = new List<RecipeScanResult>();

            // Sections and items are walked by index over the SDK's lists. Entries of other types
            // are skipped, so results can end up empty.
            if (p0.Search.HasSections)
            {
                for (var i = 0; i < p0.Search.Sections.Size(); i++)
                {
                    var section = p0.Search.Sections.Get(i) as SearchResultSection;
                    if (section == null)
                        continue;

                    for (var j = 0; j < section.Items.Size(); j++)
                    {
                        if (!(section.Items.Get(j) is SearchResultItem currentItem))
                            continue;

                        var newItem = currentItem.ToRecipeScanResult();
                        results.Add(newItem);
                    }
                }
            }

            // The message is published even when results is empty, for example for a recognition
            // with no sections.
            Mvx.Resolve<IMvxMessenger>().Publish(new RecipeScannedMessage(this, results));
        }

        public void OnImageNotRecognized(KEvent p0)
        {
            
        }
    }
}
