/*
 * Drives a rating screen that changes its texts and buttons in place as the user moves through
 * four modes. Start puts the screen in local rating mode. In that mode the right button reads the
 * chosen value and switches to a store, feedback or combined mode, and the buttons in those modes
 * call the rating process service and close the screen. UpdateScreenBasedOnScreenMode is the one
 * place that sets the mode and all bound texts, and the shared _screenMode field decides what each
 * button does and whether the right one is enabled. Appearing, disappearing, confirming, store
 * rating and feedback each send one tracking event.
 */
using MvvmCross.Core.ViewModels;
using QuasaDex.Resources.Core;
using System;

namespace CydeRo.Core
{
    /// <summary>
    /// A flow in several steps on one screen. A local rating from 0 to 10 decides whether the user
    /// is sent to the store, to feedback, or offered both.
    /// </summary>
    public class RatingViewModel : TrackingViewModel
    {
        /// <summary>
        /// Carries out the store rating, the feedback flow and the reset of rating limits; this
        /// class only decides when to call it.
        /// </summary>
        private readonly IRatingProcessService _ratingProcessService;

        private string _title;
        private string _message;
        /// <summary>
        /// Holds 0 to 10 while rating locally and -1 in the other modes.
        /// </summary>
        private int _ratingValue;
        private string _leftButtonTitle;
        private string _rightButtonTitle;
        /// <summary>
        /// Read by both button handlers, by IsRightButtonEnabled and by ResetRatingLimits, so it
        /// must always match the texts shown on screen.
        /// </summary>
        private ScreenMode _screenMode;
        /// <summary>
        /// Set only by EnableRightButtonIfNecessary when the user picks a value in local rating
        /// mode, so the preset 5 from Start does not count as a change.
        /// </summary>
        private bool _hasRatingChanged;

        public enum ScreenMode
        {
            LocalRating,
            StoreRatingOnly,
            FeedbackOnly,
            StoreRatingAndFeedback
        }

        public RatingViewModel(IRatingProcessService ratingProcessService)
        {
            _ratingProcessService = ratingProcessService;
        }

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();
            // Paired with TrackRatingScreenClosed in OnViewModelWillDisappear, so each appearance
            // logs one open and one close event.
            TrackRatingScreenOpened();
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();
            TrackRatingScreenClosed();
        }

        public override void Start()
        {
            base.Start();

            // Each screen opens in local rating mode with a default value of 5.
            UpdateScreenBasedOnScreenMode(ScreenMode.LocalRating);
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                RaisePropertyChanged(nameof(Message));
            }
        }

        public int RatingValue
        {
            get => _ratingValue;
            set
            {
                _ratingValue = value;
                RaisePropertyChanged(() => RatingValue);
                // ShouldShowRating depends on the value, so it is raised here, and
                // UpdateRatingCommand is raised so bindings take a fresh command instance.
                RaisePropertyChanged(() => ShouldShowRating);
                RaisePropertyChanged(() => UpdateRatingCommand);
            }
        }

        public string LeftButtonTitle
        {
            // These throw if the title is null. UpdateScreenBasedOnScreenMode sets both titles,
            // which happens in Start before any binding reads them.
            get => _leftButtonTitle.ToUpper();
            set
            {
                _leftButtonTitle = value;
                RaisePropertyChanged(() => LeftButtonTitle);
                RaisePropertyChanged(() => ShouldShowLeftButton);
                RaisePropertyChanged(() => IsLeftButtonEnabled);
                // Command properties build a new instance on each get, so raising them makes bound
                // views fetch a command whose CanExecute is current.
                RaisePropertyChanged(() => LeftButtonCommand);
            }
        }

        public string RightButtonTitle
        {
            get => _rightButtonTitle.ToUpper();
            set
            {
                _rightButtonTitle = value;
                RaisePropertyChanged(() => RightButtonTitle);
                RaisePropertyChanged(() => ShouldShowRightButton);
                RaisePropertyChanged(() => IsRightButtonEnabled);
                RaisePropertyChanged(() => RightButtonCommand);
            }
        }

        public int MinRatingValue => 0;

        public int MaxRatingValue => 10;

        /// <summary>
        /// -1 hides the rating control in every mode except local rating.
        /// </summary>
        public bool ShouldShowRating => RatingValue >= 0;

        /// <summary>
        /// Reads through the upper-casing getter, so an empty title hides the button;
        /// UpdateScreenBasedOnScreenMode sets the left title empty in every mode except
        /// StoreRatingAndFeedback.
        /// </summary>
        public bool ShouldShowLeftButton => !string.IsNullOrEmpty(LeftButtonTitle);

        public bool ShouldShowRightButton => !string.IsNullOrEmpty(RightButtonTitle);

        /// <summary>
        /// The left button has no extra condition: whenever it is shown it can be pressed.
        /// </summary>
        public bool IsLeftButtonEnabled => ShouldShowLeftButton;

        /// <summary>
        /// In local rating mode the confirm button stays disabled until the user moves the rating
        /// at least once.
        /// </summary>
        public bool IsRightButtonEnabled => ShouldShowRightButton && ((_screenMode != ScreenMode.LocalRating) || _hasRatingChanged);

        /// <summary>
        /// Bound to the rating control; each value it receives goes through OnRatingUpdated, which
        /// also unlocks the confirm button in local rating mode.
        /// </summary>
        public IMvxCommand UpdateRatingCommand => new MvxCommand<int>(OnRatingUpdated);

        public IMvxCommand LeftButtonCommand => new MvxCommand(OnLeftButtonCommandClicked, () => IsLeftButtonEnabled);

        public IMvxCommand RightButtonCommand => new MvxCommand(OnRightButtonCommandClicked, () => IsRightButtonEnabled);

        /// <summary>
        /// Closes directly, without calling the rating process service or resetting rating limits.
        /// </summary>
        public IMvxCommand CloseCommand => new MvxCommand(() => Close(this));

        private void UpdateScreenBasedOnScreenMode(ScreenMode screenMode)
        {
            // Set before the property setters below, because the RightButtonTitle setter raises
            // IsRightButtonEnabled, which reads _screenMode; setting it later would let views read
            // the enabled state of the old mode.
            _screenMode = screenMode;

            switch (screenMode)
            {
                case ScreenMode.LocalRating:
                {
                    Title = NMResources.GetString("LocalRatingTitle");
                    Message = NMResources.GetString("LocalRatingMessage");
                    RatingValue = 5;
                    LeftButtonTitle = string.Empty;
                    RightButtonTitle = NMResources.GetString("LocalRatingRightButtonTitle");
                    break;
                }
                case ScreenMode.StoreRatingOnly:
                {
                    Title = NMResources.GetString("StoreRatingOnlyTitle");
                    Message = NMResources.GetString("StoreRatingOnlyMessage");
                    // Setting -1 makes ShouldShowRating false; the two modes below do the same.
                    RatingValue = -1;
                    LeftButtonTitle = string.Empty;
                    RightButtonTitle = NMResources.GetString("StoreRatingOnlyRightButtonTitle");
                    break;
                }
                case ScreenMode.FeedbackOnly:
                {
                    Title = NMResources.GetString("FeedbackOnlyTitle");
                    Message = NMResources.GetString("FeedbackOnlyMessage");
                    RatingValue = -1;
                    LeftButtonTitle = string.Empty;
                    RightButtonTitle = NMResources.GetString("FeedbackOnlyRightButtonTitle");
                    break;
                }
                case ScreenMode.StoreRatingAndFeedback:
                {
                    Title = NMResources.GetString("StoreRatingAndFeedbackTitle");
                    Message = NMResources.GetString("StoreRatingAndFeedbackMessage");
                    RatingValue = -1;
                    LeftButtonTitle = NMResources.GetString("StoreRatingAndFeedbackLeftButtonTitle");
                    RightButtonTitle = NMResources.GetString("StoreRatingAndFeedbackRightButtonTitle");
                    break;
                }
            }
        }

        private void HandleTheSelectedRatingValue()
        {
            // Tracked before the mode switch, so the event carries the value the user confirmed,
            // not the -1 that the next mode sets.
            TrackRatingValueConfirmed(RatingValue);

            // A rating of 9 or 10 goes to the store only, 0 to 6 goes to feedback only, and 7 or 8
            // offers both.
            if (RatingValue >= 9)
            {
                UpdateScreenBasedOnScreenMode(ScreenMode.StoreRatingOnly);
            }
            else if (RatingValue <= 6)
            {
                UpdateScreenBasedOnScreenMode(ScreenMode.FeedbackOnly);
            }
            else
            {
                // Reached only by 7 and 8; for example, a confirmed 8 fails both RatingValue >= 9
                // and RatingValue <= 6.
                UpdateScreenBasedOnScreenMode(ScreenMode.StoreRatingAndFeedback);
            }
        }

        private void RateAppOnStore()
        {
            TrackRatingStoreAppRating();
            // The service is called before ResetRatingLimits, which checks the mode still in
            // effect; callers close the screen only after this method returns.
            _ratingProcessService.RateAppOnStore();
            ResetRatingLimits();
        }

        private void GiveFeedback(Action completionHandler)
        {
            TrackRatingFeedbackGiven();
            // ResetRatingLimits runs as soon as this call returns and does not wait for
            // completionHandler, which is where callers close the screen.
            _ratingProcessService.GiveFeedback(completionHandler);
            ResetRatingLimits();
        }

        /// <summary>
        /// Store rating from StoreRatingOnly leaves the launch count in place. Only the modes that
        /// include feedback reset it.
        /// </summary>
        private void ResetRatingLimits()
        {
            // Reads the current mode, so a caller must not change _screenMode before calling this.
            switch (_screenMode)
            {
                case ScreenMode.FeedbackOnly:
                case ScreenMode.StoreRatingAndFeedback:
                {
                    _ratingProcessService.ResetRatingLimits();
                    break;
                }
            }
        }


        private void OnRatingUpdated(int rating)
        {
            // Goes through the setter so the rating bindings update before the confirm button is
            // unlocked.
            RatingValue = rating;
            EnableRightButtonIfNecessary();
        }

        private void OnLeftButtonCommandClicked()
        {
            // The left button has a title only in StoreRatingAndFeedback; in the other modes it is
            // hidden and disabled, and this guard makes a press do nothing.
            if (_screenMode == ScreenMode.StoreRatingAndFeedback)
            {
                RateAppOnStore();
                Close(this);
            }
        }

        private void OnRightButtonCommandClicked()
        {
            switch (_screenMode)
            {
                case ScreenMode.LocalRating:
                {
                    // Does not close the screen; it turns the same screen into one of the three
                    // follow-up modes.
                    HandleTheSelectedRatingValue();
                    break;
                }
                case ScreenMode.StoreRatingOnly:
                {
                    RateAppOnStore();
                    Close(this);
                    break;
                }
                case ScreenMode.FeedbackOnly:
                {
                    // Closes from the mail completion handler, so the screen stays open until the
                    // mail flow ends.
                    GiveFeedback(() => Close(this));
                    break;
                }
                case ScreenMode.StoreRatingAndFeedback:
                {
                    // In the combined mode the right button means feedback and the left one means
                    // store rating, and both paths reset the rating limits.
                    GiveFeedback(() => Close(this));
                    break;
                }
            }
        }

        public void TrackRatingScreenOpened()
        {
            // Calls the inherited tracking service with the class name and a shared event action
            // resource; the tracking methods differ only in their last text.
            _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingRatingEventAction"), NMResources.GetString("TrackingRatingScreenOpened"), null);
        }

        public void TrackRatingScreenClosed()
        {
            _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingRatingEventAction"), NMResources.GetString("TrackingRatingScreenClosed"), null);
        }

        public void TrackRatingValueConfirmed(int ratingValue)
        {
            // The resource text is a format string, and the rating is inserted at its placeholder.
            _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingRatingEventAction"), string.Format(NMResources.GetString("TrackingRatingValueConfirmed"), ratingValue), null);
        }

        public void TrackRatingStoreAppRating()
        {
            _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingRatingEventAction"), NMResources.GetString("TrackingRatingStoreAppRating"), null);
        }

        public void TrackRatingFeedbackGiven()
        {
            _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingRatingEventAction"), NMResources.GetString("TrackingRatingFeedbackGiven"), null);
        }

        private void EnableRightButtonIfNecessary()
        {
            // Outside local rating the right button's state does not depend on _hasRatingChanged,
            // so nothing is raised.
            if (_screenMode == ScreenMode.LocalRating)
            {
                _hasRatingChanged = true;
                RaisePropertyChanged(() => IsRightButtonEnabled);
                RaisePropertyChanged(() => RightButtonCommand);
            }
        }
    }
}
