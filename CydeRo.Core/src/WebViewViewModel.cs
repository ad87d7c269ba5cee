/*
 * Shows a web page by URL under a title. It is opened through an Input object that Init copies
 * into bindable properties. When it appears with the video flag set, it logs a play-video event
 * with the URL, and screen views are tracked with the title and URL. When it disappears, a
 * logged-in user's authentication is refreshed, and any failure is reported to the exception
 * service rather than thrown.
 */
using QuasaDex.Resources.Core;
using QuasaDex.Security.Core;
using MvvmCross.Core.ViewModels;
using System;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public class WebViewViewModel : TrackingViewModel
    {
        #region Declarations

        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly IAuthenticationProcessService _authenticationProcessService;

        #endregion Declarations

        #region Constructors

        public WebViewViewModel(IExceptionReportingService exceptionReportingService, IAuthenticationProcessService authenticationProcessService)
        {
            _exceptionReportingService = exceptionReportingService;
            _authenticationProcessService = authenticationProcessService;
        }

        #endregion Constructors

        #region Init

        /// <summary>
        /// Title and Url can be set only through the constructors. ShouldShowAsPopup and
        /// IsYouTubeVideo are public settables that stay false unless assigned.
        /// </summary>
        public class Input
        {
            public Input()
            {
            }

            public Input(string title, string url)
            {
                Title = title;
                Url = url;
            }

            public Input(string title, string url, bool isYouTubeVideo)
            {
                Title = title;
                Url = url;
                IsYouTubeVideo = isYouTubeVideo;
            }
            public string Title { get; private set; }
            public string Url { get; private set; }
            public bool ShouldShowAsPopup { get; set; }
            public bool IsYouTubeVideo { get; set; }
        }

        /// <summary>
        /// input is dereferenced without a check, so it must not be null; its pop-up flag becomes
        /// IsShownAsPopup.
        /// </summary>
        public void Init(Input input)
        {
            Url = input.Url;
            Title = input.Title;
            IsShownAsPopup = input.ShouldShowAsPopup;
            IsYouTubeVideo = input.IsYouTubeVideo;
        }

        #endregion Init

        #region ViewModel Lifecycle

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();

            if (IsYouTubeVideo)
            {
                // The tracking task is not awaited, and the URL is passed as the event's last
                // argument.
                _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingPlayVideoAction"), Url);
            }
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();

            // Runs after the base teardown; the refresh task is not awaited, so the view closes
            // without waiting for it.
            RefreshUserAuthentication();
        }

        #endregion ViewModel Lifecycle

        #region Public Properties

        /// <summary>
        /// A plain auto-property, so changing it raises no change notification.
        /// </summary>
        public bool IsShownAsPopup { get; set; }

        private string _url;

        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                RaisePropertyChanged(nameof(Url));
            }
        }

        private string _title;

        public override string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        public string LoadingIndicatorTitle => NMResources.GetString("CommonLoading");

        /// <summary>
        /// Backing field for IsUrlLoading, which raises a change on every set, even when the value
        /// is unchanged.
        /// </summary>
        private bool _isUrlLoading;

        public bool IsUrlLoading
        {
            get { return _isUrlLoading; }
            set
            {
                _isUrlLoading = value;
                RaisePropertyChanged(nameof(IsUrlLoading));
            }
        }

        /// <summary>
        /// A plain auto-property with no change notification; Init sets it, and
        /// OnViewModelWillAppear reads it.
        /// </summary>
        public bool IsYouTubeVideo { get; set; }

        #endregion Public Properties

        #region Commands

        public IMvxCommand CloseCommand
        {
            get
            {
                // Each read of CloseCommand creates a new command instance.
                return new MvxCommand(() =>
                {
                    Close(this);
                });
            }
        }

        #endregion Commands

        #region Base Overrides & Tracking

        protected override async Task TrackScreenView()
        {
            // Reports the type name, title and URL as a website screen view.
            await _tealiumTrackingService.TrackWebsiteScreenView(GetType().Name, Title, Url);
        }

        /// <summary>
        /// Does nothing unless the user is logged in. InvalidCredentialsException is reported with
        /// true as the second argument and every other exception with false, and neither is
        /// rethrown.
        /// </summary>
        private async Task RefreshUserAuthentication()
        {
            bool isUserLoggedIn = await _authenticationProcessService.IsUserLoggedIn();
            if (isUserLoggedIn)
            {
                try
                {
                    await _authenticationProcessService.RefreshUserAuthentication();
                }
                catch (InvalidCredentialsException ex)
                {
                    _exceptionReportingService.ReportException(ex, true, nameof(RefreshUserAuthentication));
                }
                catch (Exception ex)
                {
                    _exceptionReportingService.ReportException(ex, false, nameof(RefreshUserAuthentication));
                }
            }
        }

        #endregion Base Overrides & Tracking
    }
}
