/*
 * Holds the favorite state behind the cooking-mode and favorite buttons, and derives the favorite
 * button's label from that state.
 */
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class RecipeDetailsCookingModeButtonViewItem : AbstractRecipeDetailsViewItem
	{
		private bool _isFavorite;

		public RecipeDetailsCookingModeButtonViewItem(RecipeDetails recipeDetails, bool isFavorite) : base(recipeDetails)
		{
			// The constructor writes the field directly, so no change notification is raised for
			// the initial state.
			_isFavorite = isFavorite;
		}

		public string CookingModeTitle => NMResources.GetString("RecipeDetailsCookingModeButtonTitle");

		public string MarkAsFavoriteTitle
		{
			get
			{
				if(_isFavorite)
					return NMResources.GetString("CommonRemoveFavorite");
				
				return NMResources.GetString("CommonAddFavorite");
			}
		}

		public ICommand CookingModeButtonClickCommand { get; set; }

		public bool IsFavorite
		{
			get
			{
				return _isFavorite;
			}
			set
			{
				// MarkAsFavoriteTitle is computed from _isFavorite, so it is notified too; without
				// that, a bound label would keep showing the old add/remove text.
				_isFavorite = value;

				RaisePropertyChanged(() => IsFavorite);
				RaisePropertyChanged(() => MarkAsFavoriteTitle);
			}
		}

		public IMvxCommand ToggleFavoriteCommand { get; set; }
	}
}
