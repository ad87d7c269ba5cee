/*
 * Picks the best RecipeImage from a list for a target size, given either an aspect ratio with a
 * width or a width with a height, plus a resolution factor.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
    public interface IRecipeImageProcessService
    {
        RecipeImage GetBestMatch(float desiredAspectRatio, int desiredWidthInPx,
                                 float desiredResolutionFactor, IList<RecipeImage> recipeImages);

        RecipeImage GetBestMatch(int desiredWidthInPx, int desiredHeightInPx,
                                 float desiredResolutionFactor, IList<RecipeImage> recipeImages);
    }
}
