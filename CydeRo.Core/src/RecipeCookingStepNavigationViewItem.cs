/*
 * Models one numbered page marker in a step navigator and derives a three-way display state from
 * two flags. Selecting the item also marks it as displayed, and nothing in the class clears that
 * flag, so a step once shown stays marked after selection moves on. Each flag change raises
 * notifications for itself and for DisplayState, so bindings on either update.
 */
namespace CydeRo.Core
{
    public class RecipeCookingStepNavigationViewItem : ViewItem
    {
        private bool _hasBeenDisplayed;
        private bool _isSelected;

        public RecipeCookingStepNavigationViewItem() { }

        public RecipeCookingStepNavigationViewItem(int pageIndex, bool isLastStep, bool isSelected = false)
        {
            PageIndex = pageIndex;
            IsLastStep = isLastStep;
            IsSelected = isSelected;
        }

        public int PageIndex { get; private set; }
        public string Title
        {
            get
            {
                // PageIndex is zero-based and the title is one-based, so index 0 reads "1".
                return string.Format("{0}", PageIndex + 1);
            }
        }

        public DisplayState DisplayState
        {
            get
            {
                // Selection wins over history: a selected item that was also displayed before
                // still reports IsCurentlyBeingDisplayed.
                if (IsSelected)
                {
                    return DisplayState.IsCurentlyBeingDisplayed;
                }

                if (HasBeenDisplayed)
                {
                    return DisplayState.HasBeenDisplayed;
                }

                return DisplayState.HasNotBeenDisplayed;
            }
        }

        public bool HasBeenDisplayed
        {
            get
            {
                return _hasBeenDisplayed;
            }

            private set
            {
                _hasBeenDisplayed = value;
                RaisePropertyChanged(nameof(HasBeenDisplayed));
                RaisePropertyChanged(() => DisplayState);
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                _isSelected = value;

                if (_isSelected)
                {
                    HasBeenDisplayed = true;
                }

                RaisePropertyChanged(nameof(IsSelected));
                RaisePropertyChanged(() => DisplayState);
            }
        }

        public bool IsLastStep { get; private set; }
    }
}
