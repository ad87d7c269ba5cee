/*
 * Turns a flat list of small recipe view items into one container view item whose type parameter
 * is the quad container item.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
    public interface ICommonViewItemsGeneratorService
    {
        RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem> CreateDoubleRecipeContainerViewItem(IList<RecipeSmallViewItem> recipeViewItems);
    }
}
