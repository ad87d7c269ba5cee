
namespace CydeRo.Core
{
    public class RecipeLargePagerViewItem : AbstractRecipeViewItem
    {
        /// <summary>
        /// Category defaults to Unknown when the caller does not supply one.
        /// </summary>
        public RecipeLargePagerViewItem(Recipe recipe, RecipeCategoryType recipeCategoryType = RecipeCategoryType.Unknown) : base(recipe, recipeCategoryType)
        {
        }
    }
}
