/*
 * Activity that edits a rating with a seek bar. Moves made by the user are sent to the view
 * model's UpdateRatingCommand. The view model's maximum and current rating are bound back onto the
 * seek bar, and after each rating update the rating text is moved to sit over the thumb.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

using AndroidX.AppCompat.Widget;

using CydeRo.Core;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;

using QuasaDex.Core.Core;
using QuasaDex.Core.Droid;

namespace CydeRo.UI.Droid
{
	[Activity(
		Theme = "@style/Theme.CydeRo.RatingView",
		WindowSoftInputMode = SoftInput.AdjustNothing)]
	public class RatingView : NMAppCompatActivity<RatingViewModel>
	{
		private View _tvRatingText;
		private AppCompatSeekBar _seekBar;

		/// <summary>
		/// The order matters: the content view must exist before SetupUI looks up views, and
		/// _seekBar must be set before the bindings, whose callbacks use it.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.CydeRoRatingView);

			if (Android.OS.Build.VERSION.SdkInt != BuildVersionCodes.O)
			{
				// disable orientation changes, since we can't have translucent activities on all other versions
				RequestedOrientation = ScreenOrientation.Portrait;
			}
			SetupUI();
			CreateBindings();
		}

		/// <summary>
		/// This blocks until the language service returns a localized context, because the base
		/// context has to be attached synchronously.
		/// </summary>
		protected override void AttachBaseContext(Context @base)
		{
			base.AttachBaseContext(Mvx.Resolve<IAndroidLanguageService>().GetContextWithLocaleSet(@base).GetAwaiter().GetResult());
		}

		private void SetupUI()
		{
			// just layouts
			_tvRatingText = FindViewById(Resource.Id.tvRatingText);
			_seekBar = FindViewById<AppCompatSeekBar>(Resource.Id.seekBar);

			// seekbar list event and updates
			_seekBar.ProgressChanged += (sender, ev) =>
			{
				// Only changes made by the user run the command. Setting Progress from a binding
				// in UpdateSeekBarRating would otherwise send the value straight back to the view
				// model.
				if (ev.FromUser)
				{
					ViewModel.UpdateRatingCommand.Execute(ev.Progress);
				}
			};
		}

		private void CreateBindings()
		{
			// These local functions are binding targets through IValueHolder.Object. Each receives
			// the bound value as an object, and anything that is not an int is ignored.
			void UpdateMaxRating(object obj)
			{
				if (obj is int maxRatingValue)
				{
					_seekBar.Max = maxRatingValue;
				}
			}

			void UpdateSeekBarRating(object obj)
			{
				if (obj is int ratingValue)
				{
					_seekBar.Progress = ratingValue;
					// This is deferred with Post so the thumb bounds are read after the new
					// progress has been applied.
					_seekBar.Post(() => { AdjustRatingText(); });
				}
			}

			var bindingSet = this.CreateBindingSet<RatingView, RatingViewModel>();
			bindingSet.Bind<Action<object>>(UpdateMaxRating).For(nameof(IValueHolder.Object)).To(vm => vm.MaxRatingValue);
			bindingSet.Bind<Action<object>>(UpdateSeekBarRating).For(nameof(IValueHolder.Object)).To(vm => vm.RatingValue).OneWay();
			bindingSet.Apply();
		}

		/// <summary>
		/// For example, a thumb width of 30 gives a third of 10. With a center of 100 and a
		/// ThumbOffset of 8, the text's x position is 100 − (30 − 10) + 8 = 88.
		/// </summary>
		private void AdjustRatingText()
		{
			// these value have been worked out by trial and error, because SeekBar layout is ass...
			var thirdOfWidth = _seekBar.Thumb.Bounds.Width() / 3;
			var center = _seekBar.Thumb.Bounds.CenterX();
			_tvRatingText.SetX(center - (_seekBar.Thumb.Bounds.Width() - thirdOfWidth) +
							   _seekBar.ThumbOffset);
		}
	}
}
