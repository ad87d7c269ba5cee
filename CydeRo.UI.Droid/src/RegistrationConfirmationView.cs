/*
 * Portrait confirmation screen shown after registration. Back and the toolbar's up button both run
 * the view model's CloseViewCommand. The soft keyboard is closed when the root layout gains focus
 * or when the back-to-registration button is tapped.
 */
using CydeRo.Core;
using MvvmCross.Binding.BindingContext;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.Core.Content;

namespace CydeRo.UI.Droid
{
    [Activity(Theme = "@style/Theme.CydeRo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RegistrationConfirmationView
        : BBAppCompatActivity<RegistrationConfirmationViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.RegistrationConfirmationView);
            SetupToolbar();
            SetupCloseKeyboardOnUserBackgroundTap();
            SetupCloseKeyboardOnRegistrationButtonTap();
        }

        public override bool OnSupportNavigateUp()
        {
            // Routes up navigation through the same path as back.
            OnBackPressed();
            return true;
        }

        public override void OnBackPressed()
        {
            // base.OnBackPressed is not called, so closing is left entirely to the view model.
            ViewModel.CloseViewCommand.Execute();
        }

        private void SetupToolbar()
        {
            var toolBar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.ViewToolbar);
            SetSupportActionBar(toolBar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
        }

        private void SetupCloseKeyboardOnUserBackgroundTap()
        {
            // Closes the keyboard whenever the root layout gains focus; losing focus does nothing.
            FindViewById<ConstraintLayout>(Resource.Id.RegistrationConfirmationView).FocusChange += (sender, e) =>
            {
                if (e.HasFocus)
                {
                    this.CloseSoftKeyboard();
                }
            };
        }

        private void SetupCloseKeyboardOnRegistrationButtonTap()
        {
            FindViewById<Button>(Resource.Id.BackToRegistrationButton).Click += (sender, e) =>
            {
                // The keyboard is closed on every tap of this button.
                this.CloseSoftKeyboard();
            };
        }
    }
}
