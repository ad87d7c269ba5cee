using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CydeRo.Core;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// A recipe showcase screen: the view model's sections in a vertical list, whose rows hold the
    /// recipe pagers and containers.
    /// </summary>
    public abstract class AbstractRecipeShowcaseView<TViewModel> : BBFragment<TViewModel>
        where TViewModel : AbstractRecipeShowcaseViewModel
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            Title = ViewModel.Title;
            var view = this.BindingInflate(Resource.Layout.AbstractRecipeShowcaseView, container, false);

            // The adapter is created inside this registration so its rows bind against this
            // fragment's binding context.
            using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(BindingContext as IMvxAndroidBindingContext))
            {
                var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.recipeShowcaseRecyclerView);
                recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
                recyclerView.Adapter = new RecipeShowcaseViewRecyclerViewAdapter();
            }

            return view;
        }
    }
}
