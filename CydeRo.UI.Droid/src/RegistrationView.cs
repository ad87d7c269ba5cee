/*
 * Portrait registration form activity. OnCreate sets up the toolbar, keyboard handling, email
 * validation on focus loss and the salutation spinner, then binds Password and Salutation from the
 * view model to callbacks that update the view. Spinner selections go to the view model by
 * position, and the bound Salutation sets the selection back, so the enum values and the
 * Salutation string array must share one order. Back, up and a flagged resume all close through
 * CloseViewCommand.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ConstraintLayout.Widget;
using CydeRo.Core;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Binding.Droid.BindingContext;
using Google.Android.Material.TextField;
using Java.Lang;
using AndroidX.Fragment.App;
using Android.Graphics;
using Android.Text;
using Android.Content.PM;

namespace CydeRo.UI.Droid
{
    [Activity(Theme = "@style/Theme.CydeRo", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RegistrationView
        : BBAppCompatActivity<RegistrationViewModel>
    {
        /// <summary>
        /// Assigned in SetupSalutationSpinner and read by the salutation binding callback.
        /// </summary>
        Spinner _spinner;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.RegistrationView);
            SetupToolbar();
            SetupCloseKeyboardOnUserBackgroundTap();
            SetupEmailValidation();
            SetupSalutationSpinner();
            // Must run after SetupSalutationSpinner, because the salutation callback uses
            // _spinner.
            SetupBindingSet();
        }

        public override bool OnSupportNavigateUp()
        {
            OnBackPressed();
            return true;
        }

        public override void OnBackPressed()
        {
            ViewModel.CloseViewCommand.Execute();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (ViewModel.ShouldCloseTheViewModelForAndroidWorkAround)
            {
                // When the view model sets the flag, the view closes 500 ms after resuming rather
                // than at once.
                new Handler().PostDelayed(() =>
                {
                    ViewModel.CloseViewCommand.Execute();
                }, 500);
            }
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
            FindViewById<ConstraintLayout>(Resource.Id.RegistrationView).FocusChange += (sender, e) =>
            {
                if (e.HasFocus)
                {
                    this.CloseSoftKeyboard();
                }
            };
        }

        private void SetupEmailValidation()
        {
            FindViewById<TextInputEditText>(Resource.Id.EmailTextField).FocusChange += (sender, e) =>
            {
                if (!e.HasFocus)
                {
                    // Validation runs only when the email field loses focus, not on each
                    // keystroke.
                    ViewModel.Validate(ViewModel.Email, true, false, false, false);
                }
            };
        }

        private void SetupSalutationSpinner()
        {
            _spinner = FindViewById<Spinner>(Resource.Id.SalutationSpinner);

            _spinner.ItemSelected += (sender, e) =>
            {
                // Reports the index in the Salutation array, not the text.
                ViewModel.UpdateSalutation(e.Position);
            };

            var spinnerArrayAdapter = ArrayAdapter.CreateFromResource(this, Resource.Array.Salutation, Android.Resource.Layout.SimpleSpinnerItem);
            // Uses the platform's standard spinner item and drop-down layouts.
            spinnerArrayAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            _spinner.Adapter = spinnerArrayAdapter;
        }

        private void SetupBindingSet()
        {
            var bindingSet = this.CreateBindingSet<RegistrationView, RegistrationViewModel>();
            // Each binding passes the view model value, as an object, to a callback rather than to
            // a view property.
            bindingSet.Bind(CreateOnPasswordCharacterChangedAction()).For("Object").To(vm => vm.Password);
            bindingSet.Bind(CreateOnSalutationChangedAction()).For("Object").To(vm => vm.Salutation);
            bindingSet.Apply();
        }

        private Action<object> CreateOnPasswordCharacterChangedAction()
        {
            // Looked up once and captured by the callback.
            TextInputLayout passwordTextInputLayout = FindViewById<TextInputLayout>(Resource.Id.PasswordTextInputLayout);
            return new Action<object>((object obj) =>
            {
                if (obj is string passwordString)
                {
                    // A non-empty password shows the visibility toggle and an empty one removes
                    // it; null or non-string values change nothing.
                    if (passwordString.Length > 0)
                    {
                        passwordTextInputLayout.EndIconMode = TextInputLayout.EndIconPasswordToggle;
                    }
                    else
                    {
                        passwordTextInputLayout.EndIconMode = TextInputLayout.EndIconNone;
                    }
                }
            });
        }

        private Action<object> CreateOnSalutationChangedAction()
        {
            return new Action<object>((object obj) =>
            {
                if (obj is RegistrationSalutation)
                {
                    var registrationSalutation = (RegistrationSalutation)obj;
                    // The enum value is used as the spinner index; for example, a value of 2
                    // selects the third array entry.
                    _spinner.SetSelection((int)registrationSalutation);
                }
            });
        }
    }
}
