/*
 * A cookbook list item that adds a case-insensitive name filter to the shared recipe item, always
 * with category Unknown.
 */
using System;

namespace CydeRo.Core {
    public class CookbookRecipeViewItem : AbstractRecipeViewItem {
        public CookbookRecipeViewItem(Recipe recipe) : base(recipe, RecipeCategoryType.Unknown) {
        }

        /// <summary>
        /// A null or empty search matches everything; otherwise an ordinal ignore-case substring
        /// test, so "pas" matches "Pasta Salad".
        /// </summary>
        public bool DoesMatchFilterString(string searchString) {
            if (string.IsNullOrEmpty(searchString)) {
                return true;
            }

            var recipeName = DisplayName;

            return recipeName.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
