/*
 * View item for one ingredient row. The ingredient is fixed at construction, while the amount
 * text, the name and the amount column width are set later. Each setter raises its own change
 * notification so bound views refresh.
 */
namespace CydeRo.Core
{
	public class RecipeDetailsIngredientsViewItem : AbstractRecipeDetailsViewItem
	{
		private readonly Ingredient _ingredient;

		private float _ingredientAmountColumnWidth;
		private string _ingredientAmountDisplayString;
		private string _ingredientName;

		public RecipeDetailsIngredientsViewItem(RecipeDetails recipeDetails, Ingredient ingredient) : base(recipeDetails)
		{
			_ingredient = ingredient;
		}

		public Ingredient Ingredient => _ingredient;

		/// <summary>
		/// Backed by _ingredientAmountColumnWidth, but its change notification uses only the name
		/// IngredientAmountLabelWidth.
		/// </summary>
		public float IngredientAmountLabelWidth
		{
			get
			{
				return _ingredientAmountColumnWidth;
			}
			set
			{
				_ingredientAmountColumnWidth = value;
				base.RaisePropertyChanged(() => IngredientAmountLabelWidth);
			}
		}

		public string IngredientAmountDisplayString
		{
			get
			{
				return _ingredientAmountDisplayString;
			}
			set
			{
				_ingredientAmountDisplayString = value;
				base.RaisePropertyChanged(() => IngredientAmountDisplayString);
			}
		}

		public string IngredientName
		{
			get
			{
				return _ingredientName;
			}
			set
			{
				_ingredientName = value;
				base.RaisePropertyChanged(() => IngredientName);
			}
		}
	}
}
