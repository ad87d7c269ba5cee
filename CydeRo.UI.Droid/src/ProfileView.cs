/*
 * Builds the profile screen by inflating the bound layout and giving its recycler an adapter whose
 * popup command opens a menu anchored on the tapped row. Which menu appears depends on matching
 * the row item's title against localized strings. Choosing an entry sends that entry's position
 * back through the row item's own selection command.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using CydeRo.Core;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using QuasaDex.Resources.Core;

namespace CydeRo.UI.Droid {
    
    
    public class ProfileView : BBFragment<ProfileViewModel>, PopupMenu.IOnMenuItemClickListener {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            base.OnCreateView(inflater, container, savedInstanceState);
            Title = ViewModel.Title;
            ShowHomeAsUp = false;
            View view = this.BindingInflate(Resource.Layout.ProfileView, container, false);
			// Keeps this fragment's binding context registered while the recycler and adapter are
			// set up, and releases it when the block ends.
			using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(BindingContext as IMvxAndroidBindingContext)) {
                MvxRecyclerView recycler = view.FindViewById<MvxRecyclerView>(Resource.Id.profileViewRecyclerView);
                ProfilViewRecyclerViewAdapter adapter = new ProfilViewRecyclerViewAdapter();
                adapter.PopUpItemClickCommand = new MvvmCross.Core.ViewModels.MvxCommand<PopUpItemClickCommandArgs>(args => {
                    
                    // Finds the row view by adapter position among the views the layout manager
                    // currently has laid out.
                    View itemView = recycler.GetLayoutManager().FindViewByPosition(args.Index);

                    Android.Widget.LinearLayout d = itemView.FindViewById<Android.Widget.LinearLayout>(Resource.Id.profilePopUpClickReceiverLayout);
                    ShowPopupMenu(d, args);
                });
                recycler.Adapter = adapter;
                
			}
            return view;

        }

        public bool OnMenuItemClick(IMenuItem item) {
            return true;
        }

        private void ShowPopupMenu(View view, PopUpItemClickCommandArgs args) {
            PopupMenu popup = new PopupMenu(new ContextThemeWrapper(this.Activity, 2131951684), view);
            int menuId = 0;
            // Picks the menu by comparing the row title with localized strings. Both recipe-type
            // titles share one menu.
            if (args.Item.Title == NMResources.GetString("ProfileLanguageItemTitle")) {
                menuId = Resource.Menu.popup_language;
            } else if (args.Item.Title == NMResources.GetString("ProfileRecipeTypeItemTitle") || args.Item.Title == NMResources.GetString("ProfileRecipeTypeItemTitleForGlutenFreeOnly")) {
                menuId = Resource.Menu.popup_recipes_type;
            }

            // A title that matches neither string leaves menuId at 0, so no popup is shown.
            if (menuId == 0) {
                return;
            }
            popup.MenuInflater.Inflate(menuId, popup.Menu);
            
            // Records the items in menu order so that a clicked item can be turned back into its
            // position.
            List<IMenuItem> items = new List<IMenuItem>();
            for (int i = 0; i < popup.Menu.Size(); i++) {
                items.Add(popup.Menu.GetItem(i));
            }

            popup.MenuItemClick += (sender, e) => {
                // If the third entry is clicked, index is 2. That index is passed along with the
                // original row item.
                int index = items.IndexOf(e.Item);
                args.Item.ItemSelectedCommand.Execute(new PopUpItemClickCommandArgs(args.Item, index));
            };
            popup.Show();
        }
    }
}
