/*
 * Tracks a person count the user can change and compares it with the count parsed from the recipe
 * header.
 */
using System;
using MvvmCross.Core.ViewModels;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class RecipeDetailsPersonAmountConfigurationViewItem : AbstractRecipeDetailsViewItem
	{
		private int _personAmount;

		public RecipeDetailsPersonAmountConfigurationViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
			// A missing or non-numeric Amount makes TryParse yield 0, so both the guaranteed and
			// the current count start at 0.
			int.TryParse(recipeDetails.RecipeHeader.Amount, out var personAmount);

			PersonAmountGuaranteed = personAmount;
			_personAmount = personAmount;
		}

		public IMvxCommand IncreaseButtonClickedCommand { get; set; }
		public IMvxCommand DecreaseButtonClickedCommand { get; set; }
		public int PersonAmountGuaranteed { get; }

		public int PersonAmount
		{
			get
			{
				return _personAmount;
			}
			set
			{
				// All three derived properties read PersonAmount, so each is notified. No range
				// check is applied here.
				_personAmount = value;

				RaisePropertyChanged(() => PersonAmount);
				RaisePropertyChanged(() => ShouldShowPersonAmountChangedHint);
				RaisePropertyChanged(() => PersonAmountChangeHint);
				RaisePropertyChanged(() => PersonAmountDisplayString);
			}
		}

		public string PersonAmountDisplayString => string.Format(NMResources.GetString("RecipeDetailsPersonAmountFormatString"), PersonAmount, RecipeDetail.RecipeHeader?.AmountUnit);

		/// <summary>
		/// True once the current count differs from the parsed one: header 4 and current 6 give
		/// true.
		/// </summary>
		public bool ShouldShowPersonAmountChangedHint => !(PersonAmount == PersonAmountGuaranteed);

		/// <summary>
		/// Inserts the raw header Amount string, not the parsed integer.
		/// </summary>
		public string PersonAmountChangeHint => String.Format(NMResources.GetString("RecipeDetailsPersonAmountChangeHintFormatString"), RecipeDetail.RecipeHeader.Amount);
	}
}
