/*
 * Picks, from a list of recipe images, the one whose rendered size best fits a requested display
 * area. The request and each image become an AvailableImageSpace of scaled pixel width, height and
 * diagonal. Images are grouped by that space, the group with the closest diagonal is chosen, and
 * within it the image with the closest width wins. In both rounds an exact match is taken at once;
 * otherwise the smallest value at or above the target is preferred, and the largest value below it
 * is the fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CydeRo.Core
{
    public class RecipeImageProcessService : IRecipeImageProcessService
    {
        public RecipeImage GetBestMatch(float desiredAspectRatio, int desiredWidthInPx, float desiredResolutionFactor, IList<RecipeImage> recipeImages)
        {
            // Zero or negative sizes and a null list give null rather than an exception; an empty
            // list also ends in null because no group is found.
            if (desiredAspectRatio <= 0 || desiredWidthInPx <= 0 || desiredResolutionFactor <= 0 || recipeImages == null)
            {
                return null;
            }

            RecipeImage bestMatchingRecipeImage = null;

            AvailableImageSpace desiredImageSpace = new AvailableImageSpace(desiredAspectRatio, desiredWidthInPx, desiredResolutionFactor);

            // Grouping relies on AvailableImageSpace equality, so images that scale to the same
            // width and height share one key.
            Dictionary<AvailableImageSpace, List<RecipeImage>> recipeImagesMap = GroupByAvailableImageSpace(recipeImages);

            AvailableImageSpace bestMatchingImageSpaceBasedOnImageDiagonal = GetBestMatchBasedOnDiagonalSize(desiredImageSpace, recipeImagesMap);

            if (bestMatchingImageSpaceBasedOnImageDiagonal != null)
            {
                List<RecipeImage> candidateRecipeImages = recipeImagesMap[bestMatchingImageSpaceBasedOnImageDiagonal];
                // The diagonal search only returns keys taken from this map, so the lookup finds
                // its entry.
                bestMatchingRecipeImage = GetBestMatchBasedOnWidthSize(desiredImageSpace, candidateRecipeImages);
            }

            return bestMatchingRecipeImage;
        }

        public RecipeImage GetBestMatch(int desiredWidthInPx, int desiredHeightInPx, float desiredResolutionFactor, IList<RecipeImage> recipeImages)
        {
            if (desiredHeightInPx <= 0)
            {
                return null;
            }

            // Turns a box into an aspect ratio: 800 by 600 gives 1.333, with 800 kept as the
            // width.
            return GetBestMatch((float)desiredWidthInPx / desiredHeightInPx, desiredWidthInPx, desiredResolutionFactor, recipeImages);
        }

        private Dictionary<AvailableImageSpace, List<RecipeImage>> GroupByAvailableImageSpace(IList<RecipeImage> recipeImages)
        {
            // Aspect ratio, width and resolution factor are read from attributes of each image's
            // codes, so an image's space is computed the same way as the requested one.
            return recipeImages.GroupBy(x => new AvailableImageSpace(x.AspectRatioCode.GetAttribute().Value, x.WidthSizeCode.GetAttribute().Value, x.ResolutionCode.GetAttribute().FactorValue))
                               .ToDictionary(x => x.Key, x => x.ToList());
        }

        private AvailableImageSpace GetBestMatchBasedOnDiagonalSize(AvailableImageSpace desiredImageSpace, Dictionary<AvailableImageSpace, List<RecipeImage>> recipeImagesMap)
        {
            AvailableImageSpace bestMatchingImageSpace = null;
            AvailableImageSpace imageSpaceWithTheBiggestlyDiagonalSmallerThanDesired = null;
            AvailableImageSpace imageSpaceWithTheSmallestDiagonalBiggerThanDesired = null;

            foreach (AvailableImageSpace imageSpace in recipeImagesMap.Keys)
            {
                // A space with the same width and height as the request ends the search at once.
                if (imageSpace.Equals(desiredImageSpace))
                {
                    bestMatchingImageSpace = imageSpace;
                    break;
                }

                // A diagonal equal to the desired one but with a different width and height falls
                // into the larger-or-equal branch.
                if (imageSpace.DiagonalInPx < desiredImageSpace.DiagonalInPx)
                {
                    if (imageSpaceWithTheBiggestlyDiagonalSmallerThanDesired == null || imageSpace.DiagonalInPx > imageSpaceWithTheBiggestlyDiagonalSmallerThanDesired.DiagonalInPx)
                    {
                        imageSpaceWithTheBiggestlyDiagonalSmallerThanDesired = imageSpace;
                    }
                }
                else
                {
                    if (imageSpaceWithTheSmallestDiagonalBiggerThanDesired == null || imageSpace.DiagonalInPx < imageSpaceWithTheSmallestDiagonalBiggerThanDesired.DiagonalInPx)
                    {
                        imageSpaceWithTheSmallestDiagonalBiggerThanDesired = imageSpace;
                    }
                }
            }

            if (bestMatchingImageSpace == null)
            {
                // Larger candidates win over smaller ones: for a desired diagonal of 961, spaces
                // of 900 and 1100 give 1100.
                bestMatchingImageSpace = imageSpaceWithTheSmallestDiagonalBiggerThanDesired ?? imageSpaceWithTheBiggestlyDiagonalSmallerThanDesired;
            }

            return bestMatchingImageSpace;
        }

        private RecipeImage GetBestMatchBasedOnWidthSize(AvailableImageSpace desiredImageSpace, IList<RecipeImage> recipeImages)
        {
            RecipeImage bestMatchingRecipeImage = null;
            AvailableImageSpace imageSpaceWithTheBiggestWidthSmallerThanDesired = null;
            RecipeImage recipeImageWithTheBiggestWidthSmallerThanDesired = null;
            AvailableImageSpace imageSpaceWithTheSmallestWidthBiggerThanDesired = null;
            RecipeImage recipeImageWithTheSmallestWidthBiggerThanDesired = null;

            foreach (RecipeImage recipeImage in recipeImages)
            {
                AvailableImageSpace imageSpace = new AvailableImageSpace(recipeImage.AspectRatioCode.GetAttribute().Value, recipeImage.WidthSizeCode.GetAttribute().Value, recipeImage.ResolutionCode.GetAttribute().FactorValue);

                // Only width counts here, not height or diagonal; the first image with exactly the
                // scaled width is returned.
                if (imageSpace.WidthInPx == desiredImageSpace.WidthInPx)
                {
                    bestMatchingRecipeImage = recipeImage;
                    break;
                }

                if (imageSpace.WidthInPx < desiredImageSpace.WidthInPx)
                {
                    // Strict comparisons keep the earlier image when two share a width.
                    if (imageSpaceWithTheBiggestWidthSmallerThanDesired == null || imageSpace.WidthInPx > imageSpaceWithTheBiggestWidthSmallerThanDesired.WidthInPx)
                    {
                        imageSpaceWithTheBiggestWidthSmallerThanDesired = imageSpace;
                        recipeImageWithTheBiggestWidthSmallerThanDesired = recipeImage;
                    }
                }
                else
                {
                    if (imageSpaceWithTheSmallestWidthBiggerThanDesired == null || imageSpace.WidthInPx < imageSpaceWithTheSmallestWidthBiggerThanDesired.WidthInPx)
                    {
                        imageSpaceWithTheSmallestWidthBiggerThanDesired = imageSpace;
                        recipeImageWithTheSmallestWidthBiggerThanDesired = recipeImage;
                    }
                }
            }

            if (bestMatchingRecipeImage == null)
            {
                // Same preference as for diagonals: the narrowest image at least as wide as
                // requested, otherwise the widest narrower one; null only for an empty list.
                bestMatchingRecipeImage = recipeImageWithTheSmallestWidthBiggerThanDesired ?? recipeImageWithTheBiggestWidthSmallerThanDesired;
            }

            return bestMatchingRecipeImage;
        }

        /// <summary>
        /// A pixel area scaled by a resolution factor, used both for the request and for each
        /// image.
        /// </summary>
        public class AvailableImageSpace
        {
            public readonly int WidthInPx;
            public readonly int HeightInPx;
            public readonly int DiagonalInPx;

            public AvailableImageSpace(float aspectRatio, int widthInPx, float resolutionFactor)
            {
                // Width is scaled and truncated first, and height derives from the truncated
                // width: ratio 1.5, width 400 and factor 2 give 800, then 533, then a diagonal of
                // 961.
                WidthInPx = (int)(widthInPx * resolutionFactor);
                HeightInPx = (int)(WidthInPx / aspectRatio);
                DiagonalInPx = (int)Math.Sqrt((WidthInPx * WidthInPx) + (HeightInPx * HeightInPx));
            }

            public override bool Equals(object obj)
            {
                // Equality compares hash codes, which come from the "width:height" text, so the
                // diagonal plays no part.
                return GetHashCode().Equals(obj?.GetHashCode());
            }

            public override int GetHashCode()
            {
                return $"{WidthInPx}:{HeightInPx}".GetHashCode();
            }

            public override string ToString()
            {
                return $"{WidthInPx}:{HeightInPx} | {DiagonalInPx}";
            }
        }
    }
}
