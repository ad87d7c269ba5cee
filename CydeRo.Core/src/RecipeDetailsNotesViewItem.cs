/*
 * View item for a recipe's notes section. It copies the notes text out of RecipeDetails, tracks
 * whether the user is logged in, and wraps the supplied login command so that it can run only
 * while the user is logged out. Both stored properties raise change notifications for bound views.
 */
using MvvmCross.Core.ViewModels;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeDetailsNotesViewItem : AbstractRecipeDetailsViewItem
    {
        private string _notes;

        private bool _isUserLoggedIn;

        private IMvxCommand _showLoginCommand;

        #region Constructors

        public RecipeDetailsNotesViewItem(RecipeDetails recipeDetails, bool isUserLoggedIn, IMvxCommand showLoginCommand)
            : base(recipeDetails)
        {
            // A missing Notes object becomes null text rather than an exception.
            Notes = recipeDetails.Notes == null ? null : recipeDetails.Notes.Value;
            IsUserLoggedIn = isUserLoggedIn;
            ShowLoginCommand = showLoginCommand;
        }

        #endregion Constructors

        #region Properties

        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                _notes = value;
                RaisePropertyChanged(() => Notes);
            }
        }

        public bool IsUserLoggedIn
        {
            get
            {
                return _isUserLoggedIn;
            }
            set
            {
                _isUserLoggedIn = value;
                RaisePropertyChanged(() => IsUserLoggedIn); 
            }
        }

        public string Hint
        {
            // Localized text, looked up on each read.
            get { return NMResources.GetString("RecipeDetailsNotesNoContents"); }
        }

        public IMvxCommand ShowLoginCommand
        {
            get
            { 
                return _showLoginCommand;
            }
            set
            { 
                // The passed command's Execute is reused, but its CanExecute is replaced by
                // CanExecuteShowLoginCommand. As a result, the getter returns this wrapper, not
                // the object that was set.
                _showLoginCommand = new MvxCommand(value.Execute, CanExecuteShowLoginCommand); 
            }
        }

        #endregion Properties

        #region Private Helper Methods

        private bool CanExecuteShowLoginCommand()
        {
            return !IsUserLoggedIn;
        }

        #endregion Private Helper Methods
    }
}
