/*
 * Holds the display data for one cooking step of a recipe; only the selection flag notifies bound
 * views when it changes.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
	public class RecipeCookingStepViewItem : ViewItem, IRecipeCookingStepViewItem
	{
        #region Fields
        private bool _isSelected;
        #endregion

        #region Properties
        public int Number { get; set; }

		public string Title { get; set; }

		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
                _isSelected = value;
                // Raised on every set, even when the value is unchanged; the auto-properties raise
                // no notification.
                RaisePropertyChanged("IsSelected");
            }
		}

		public IList<RecipeImage> Images { get; set; }

		public IList<RecipeCookingStepInstructionViewItem> Instructions { get; set; }

		public string Ingredients { get; set; }

		public float MaxCollapsedRelativeHeightOfIngredients => 0.2f;
		#endregion
	}
}
