/*
 * Reports whether any category in the list has the gluten-free category's id; an empty list yields
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
	public static class RecipeCategoryListExtensionMethods
    {
        public static bool HasGlutenFreeCategory(this IList<RecipeCategory> recipeCategories)
        {
            var categoryIds = recipeCategories.Select(x => x.Id);
            var glutenFreeCategoryId = Categories.Glutenfree.Oid;

            return categoryIds.Contains(glutenFreeCategoryId);
        }
    }
}
