/*
 * Shows a single cooking step as its own page: Init looks up the step view item stored in the data
 * container under the key passed in Input, and ViewItem exposes it to the view with change
 * notification. A null input or a key that is not found leaves ViewItem null.
 */
using CydeRo.Core;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeCookingStepPageViewModel : BBViewModel
    {
        /// <summary>
        /// Carries only the container key; the step item itself is saved to the data container by
        /// the caller.
        /// </summary>
        public class Input
        {
            public Input()
            {
            }

            public Input(string stepDataContainerKey)
            {
                StepDataContainerKey = stepDataContainerKey;
            }

            public string StepDataContainerKey { get; private set; }
        }

        private readonly INMDataContainerService _dataContainerService;

        private IRecipeCookingStepViewItem _viewItem;

        public RecipeCookingStepPageViewModel(INMDataContainerService dataContainerService)
        {
            _dataContainerService = dataContainerService;
        }

        public void Init(Input input)
        {
            IRecipeCookingStepViewItem cookingStepViewItem;
            if (input != null &&
                _dataContainerService.TryGetData<IRecipeCookingStepViewItem>(input.StepDataContainerKey, true, out cookingStepViewItem))
            {
                ViewItem = cookingStepViewItem;
            }
        }

        public IRecipeCookingStepViewItem ViewItem
        {
            get { return _viewItem; }
            set
            {
                _viewItem = value;
                RaisePropertyChanged("ViewItem");
            }
        }
    }
}
