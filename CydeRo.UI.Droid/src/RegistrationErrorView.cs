/*
 * Portrait screen for a registration error. Its toolbar up button, like back, runs the view
 * model's CloseViewCommand instead of the default back behaviour.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    [Activity(Theme = "@style/Theme.CydeRo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RegistrationErrorView
        : BBAppCompatActivity<RegistrationErrorViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.RegistrationErrorView);
            SetupToolbar();
        }

        public override bool OnSupportNavigateUp()
        {
            // Sends up navigation through OnBackPressed, so both close the same way.
            OnBackPressed();
            return true;
        }

        public override void OnBackPressed()
        {
            // base.OnBackPressed is not called; the view model decides how the screen closes.
            ViewModel.CloseViewCommand.Execute();
        }

        private void SetupToolbar()
        {
            var toolBar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.ViewToolbar);
            SetSupportActionBar(toolBar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
        }

    }
}
