/*
 * Base view model that reports a screen view to Tealium each time its view is about to appear,
 * using the runtime class name and Title. It also reports favorite toggles to Tealium, and
 * favoriting alone to Adjust.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Platform;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public abstract class TrackingViewModel : BBViewModel
	{
		#region Constructors

		public TrackingViewModel()
		{
			_adjustTrackingService = Mvx.Resolve<IAdjustTrackingService>();
			_tealiumTrackingService = Mvx.Resolve<ITealiumTrackingService>();
		}
		
		#endregion

		#region Overrides
		
		public override void OnViewModelWillAppear()
		{
			base.OnViewModelWillAppear();
			// The task is started without being awaited, so appearing does not wait for tracking
			// to finish.
			TrackScreenView();
		}

		#endregion

		#region Properties

		public virtual string Title { get; set; }
		protected readonly IAdjustTrackingService _adjustTrackingService;
		protected readonly ITealiumTrackingService _tealiumTrackingService;
		#endregion

		#region Tracking
		protected virtual async Task TrackScreenView()
		{
			// A null or empty Title skips the screen view entirely.
			if (!string.IsNullOrEmpty(Title))
			{
				await _tealiumTrackingService.TrackScreenView(GetType().Name, Title);
			}
		}

		protected async Task TrackFavoriteSelectionEvent(bool isFavorite, IDictionary<string, string> extraParams = null)
		{
			if (isFavorite)
			{
				_adjustTrackingService.TrackRecipeFavorited();
			}

			var action = isFavorite
				? NMResources.GetString("TrackingSelectedAsFavorite")
				: NMResources.GetString("TrackingUnselectedAsFavorite");
			
			// The event category is empty, and the label comes from resources, chosen by
			// isFavorite. The tracker is resolved again at call time rather than read from the
			// field.
			await Mvx.Resolve<ITealiumTrackingService>().TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingFavoriteAction"), action, extraParams);
		}
		#endregion
	}
}
