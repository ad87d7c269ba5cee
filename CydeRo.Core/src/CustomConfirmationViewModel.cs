/*
 * Drives a two-button confirmation dialog whose texts and actions depend on the
 * ConfirmationIdentifier passed through Input to Init. Init stores the identifier and fills the
 * four bindable texts from string resources, and each setter raises a change notification for its
 * own property. Both commands store the user's recipe choice through the subscription service and
 * then close the dialog: the left button means all recipes and the right means gluten-free. Button
 * titles are upper-cased on read when running on Android.
 */
using MvvmCross.Core.ViewModels;
using QuasaDex.Core.Core;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class CustomConfirmationViewModel : TrackingViewModel
    {
        private readonly ISubscriptionProcessService _subscriptionProcessService;
        private readonly INMDeviceInfoService _deviceInfoService;

        // programmatically set properties
        private ConfirmationIdentifier _confirmationId;

        // bindable properties
        private string _customTitle;
        private string _message;
        private string _leftButtonTitle;
        private string _rightButtonTitle;

        /* CONSTRUCTORS */

        public CustomConfirmationViewModel(ISubscriptionProcessService subscriptionProcessService, INMDeviceInfoService deviceInfoService)
        {
            _subscriptionProcessService = subscriptionProcessService;
            _deviceInfoService = deviceInfoService;
        }

        /* SETUP */

        public void Init(Input input)
        {
            // Init has to run before the view binds, because the button title getters read fields
            // that only PopulateProperties sets.
            _confirmationId = input.ConfirmationId;

            PopulateProperties();
        }

        /// <summary>
        /// The two known identifiers share the message and button texts and differ only in the
        /// title resource. Any other identifier leaves all four texts unset.
        /// </summary>
        private void PopulateProperties()
        {
            if (_confirmationId == ConfirmationIdentifier.None)
            {
                CustomTitle = NMResources.GetString("ProfileRecipeTypeSelectionTitle");
                Message = NMResources.GetString("ProfileRecipeTypeSelectionMessage");
                LeftButtonTitle = NMResources.GetString("ProfileRecipeTypeSelectionAll");
                RightButtonTitle = NMResources.GetString("ProfileRecipeTypeSelectionGlutenfreeShortened");
            }
            else if (_confirmationId == ConfirmationIdentifier.UserProfileRecipeTypeSearchSelection)
            {
                CustomTitle = NMResources.GetString("ProfileRecipeTypeSearchSelectionTitle");
                Message = NMResources.GetString("ProfileRecipeTypeSelectionMessage");
                LeftButtonTitle = NMResources.GetString("ProfileRecipeTypeSelectionAll");
                RightButtonTitle = NMResources.GetString("ProfileRecipeTypeSelectionGlutenfreeShortened");
            }
        }

        /* PROPERTIES */

        public string CustomTitle
        {
            get
            {
                return _customTitle;
            }
            set
            {
                _customTitle = value;
                RaisePropertyChanged("CustomTitle");
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                RaisePropertyChanged("Message");
            }
        }

        public string LeftButtonTitle
        {
            get
            {
                // Only the returned value is upper-cased, and the field keeps the resource text.
                // ToUpper without arguments uses the current culture.
                if (_deviceInfoService.Platform == NMPlatform.Android)
                {
                    return _leftButtonTitle.ToUpper();
                }
                return _leftButtonTitle;
            }
            set
            {
                _leftButtonTitle = value;
                RaisePropertyChanged("LeftButtonTitle");
            }
        }

        public string RightButtonTitle
        {
            get
            {
                if (_deviceInfoService.Platform == NMPlatform.Android)
                {
                    return _rightButtonTitle.ToUpper();
                }
                return _rightButtonTitle;
            }
            set
            {
                _rightButtonTitle = value;
                RaisePropertyChanged("RightButtonTitle");
            }
        }

        /* COMMANDS */

        public IMvxCommand LeftButtonCommand
        {
            get
            {
                // A new command instance is built on every read of this property. The left button
                // carries the all-recipes title and passes true, which matches RecipeType.Any in
                // the selection screen.
                return new MvxAsyncCommand(async () =>
                {
                    if (_confirmationId == ConfirmationIdentifier.None || _confirmationId == ConfirmationIdentifier.UserProfileRecipeTypeSearchSelection)
                    {
                        await _subscriptionProcessService.UpdateRecipesChoiceForGlutenFreeSubscription(true);
                    }
                    Close(this);
                });
            }
        }

        public IMvxCommand RightButtonCommand
        {
            get
            {
                // Passes false, the gluten-free choice. As with the left button, the dialog closes
                // only after the awaited update has finished.
                return new MvxAsyncCommand(async () =>
                {
                    if (_confirmationId == ConfirmationIdentifier.None || _confirmationId == ConfirmationIdentifier.UserProfileRecipeTypeSearchSelection)
                    {
                        await _subscriptionProcessService.UpdateRecipesChoiceForGlutenFreeSubscription(false);
                    }
                    Close(this);
                });
            }
        }

        /// <summary>
        /// Navigation parameter for Init. The parameterless constructor leaves ConfirmationId at
        /// the enum's default value.
        /// </summary>
        public class Input
        {
            public Input()
            {
            }

            public Input(ConfirmationIdentifier confirmationId)
            {
                ConfirmationId = confirmationId;
            }

            public ConfirmationIdentifier ConfirmationId { get; private set; }
        }
    }
}
