/*
 * View item with a fixed empty title, a localized slogan, selection and favourite flags that raise
 * change notifications, and a favourite-toggle command assigned from outside.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeLastCookingStepViewItem : ViewItem, IRecipeCookingStepViewItem
    {
        private bool _isSelected;
        private bool _isFavorite;

        public string Title => string.Empty;

        public bool IsSelected
        {
            get => _isSelected;
            // Notifies on every set, even when the value is unchanged.
            set
            {
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        public IList<RecipeImage> RecipeImages { get; set; }

        public bool IsFavorite
        {
            get => _isFavorite;
            set
            {
                _isFavorite = value;
                RaisePropertyChanged(nameof(IsFavorite));
                // The button title is computed from IsFavorite, so it is raised too; without this,
                // a bound title would keep showing the old add/remove text.
                RaisePropertyChanged(() => ToggleFavoriteCommandButtonTitle);
            }
        }

        public string ToggleFavoriteCommandButtonTitle => IsFavorite
             ? NMResources.GetString("CommonRemoveFavorite")
             : NMResources.GetString("CommonAddFavorite");

        public string HeaderSlogan => NMResources.GetString("BonAppetitText");

        /// <summary>
        /// Stays null until the owner assigns it.
        /// </summary>
        public IMvxCommand ToggleFavoriteCommand { get; set; }
    }
}
