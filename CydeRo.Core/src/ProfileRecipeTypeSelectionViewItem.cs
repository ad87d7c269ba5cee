/*
 * One row of the recipe-type picker: it holds the recipe type, a resource key for its label and
 * whether it is the current choice. The picker builds these rows and sets the selection flag
 * through the constructor.
 */
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class ProfileRecipeTypeSelectionViewItem : ViewItem
    {
        // programmatically set properties
        private string _recipeTypeDescriptionKey;

        /* CONSTRUCTORS */

        public ProfileRecipeTypeSelectionViewItem(RecipeType recipeType, string recipeTypeDescriptionKey, bool isCurrentlySelectedRecipeType = false)
        {
            RecipeType = recipeType;
            // The constructor receives a resource key, which DisplayName passes through
            // GetString.
            _recipeTypeDescriptionKey = recipeTypeDescriptionKey;
            IsCurrentlySelectedRecipeType = isCurrentlySelectedRecipeType;
        }

        /* PROPERTIES */

        public RecipeType RecipeType { get; private set; }

        /// <summary>
        /// Resolved on every read, so the text comes from the resource lookup at bind time, not at
        /// construction.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return NMResources.GetString(_recipeTypeDescriptionKey);
            }
        }

        public bool IsCurrentlySelectedRecipeType { get; set; }
    }
}
