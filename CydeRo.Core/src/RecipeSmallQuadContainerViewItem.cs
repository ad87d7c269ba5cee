/*
 * Fills four fixed slots, each holding a ViewItem such as a recipe, product or video view item.
 * Every slot has the same set of members. A visibility flag is true when the slot is non-null. A
 * title and an image list are pulled from whichever of the three item types fills the slot.
 * Favorite and premium flags apply only to recipe items, and two commands are set by the creator.
 * Titles fall back to an empty string and images to null when a slot is empty or holds any other
 * ViewItem type. Assigning a slot raises no change notification, so views pick up its derived
 * values only when they read them again.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public class RecipeSmallQuadContainerViewItem : ViewItem
    {
        /// <summary>
        /// The first slot may hold any ViewItem, but only the three types tested below give it a
        /// title or images.
        /// </summary>
        public ViewItem FirstRecipe { get; set; }

        public bool IsFirstRecipeVisible
        {
            // True for any non-null item, even one whose type yields no title or images.
            get { return FirstRecipe != null; }
        }

        public string FirstImageTitle
        {
            get
            {
                // Types are tried in the order recipe, product, video, and the first successful
                // cast decides which DisplayName is read. A null slot fails every cast and reaches
                // the final empty string.
                var first = FirstRecipe as RecipeSmallViewItem;
                if (first != null)
                {
                    if (!IsFirstRecipeVisible) return string.Empty;
                    return first.DisplayName;
                }

                var first2 = FirstRecipe as ProductViewItem;
                if (first2 != null)
                {
                    if (!IsFirstRecipeVisible) return string.Empty;
                    return first2.DisplayName;
                }

                var first3 = FirstRecipe as VideoViewItem;
                if (first3 != null)
                {
                    if (!IsFirstRecipeVisible) return string.Empty;
                    return first3.DisplayName;
                }

                return string.Empty;             
            }
        }

        public IList<RecipeImage> FirstImages
        {
            get 
            {
                // Uses the same order of casts as the title. A null slot or an unlisted type gives
                // null rather than an empty list, so binders must handle null.
                var first = FirstRecipe as RecipeSmallViewItem;
                if (first != null)
                {
                    if (!IsFirstRecipeVisible) return null;
                    return first.Images;
                }

                var first2 = FirstRecipe as ProductViewItem;
                if (first2 != null)
                {
                    if (!IsFirstRecipeVisible) return null;
                    return first2.Images;
                }

                var first3 = FirstRecipe as VideoViewItem;
                if (first3 != null)
                {
                    if (!IsFirstRecipeVisible) return null;
                    return first3.Images;
                }

                return null;
            }
        }

        public bool IsFirstRecipeFavorite
        {
            get
            {
                // Only recipe items carry a favorite state, so a product or video slot always
                // reads as not favorite.
                var first = FirstRecipe as RecipeSmallViewItem;
                return first != null && (IsFirstRecipeVisible && first.IsFavorite);
            }
            set
            {
                // Setting the favorite on a product, video or empty slot does nothing and raises
                // no notification. For a recipe item the value goes to that item, and the
                // container then announces IsFirstRecipeFavorite so the bound view refreshes.
                if (FirstRecipe == null) return;
                var first = FirstRecipe as RecipeSmallViewItem;
                if (first != null)
                {
                    first.IsFavorite = value; 
                    RaisePropertyChanged("IsFirstRecipeFavorite");
                }
            }
        }

        public bool IsFirstRecipePremium
        {
            get
            {
                // Premium likewise comes only from a recipe item's IsPremiumRecipe, and any other
                // slot content gives false.
                var first = FirstRecipe as RecipeSmallViewItem;
                return first != null && (IsFirstRecipeVisible && first.IsPremiumRecipe);
            }
        }

        /// <summary>
        /// Set by whoever builds the container. Nothing in this class invokes it or the favorite
        /// toggle command below.
        /// </summary>
        public ICommand FirstImageClickCommand { get; set; }

        public IMvxCommand ToggleFirstRecipeFavoriteCommand { get; set; }

        /// <summary>
        /// All of the second slot's members mirror the first slot's, reading SecondRecipe instead.
        /// </summary>
        public ViewItem SecondRecipe { get; set; }

        public bool IsSecondRecipeVisible
        {
            get { return SecondRecipe != null; }
        }

        public string SecondImageTitle
        {
            get
            {
                // With a product in this slot, the recipe cast fails and the product's DisplayName
                // is returned.
                var second = SecondRecipe as RecipeSmallViewItem;
                if (second != null)
                {
                    if (!IsSecondRecipeVisible) return string.Empty;
                    return second.DisplayName;
                }

                var second2 = SecondRecipe as ProductViewItem;
                if (second2 != null)
                {
                    if (!IsSecondRecipeVisible) return string.Empty;
                    return second2.DisplayName;
                }

                var second3 = SecondRecipe as VideoViewItem;
                if (second3 != null)
                {
                    if (!IsSecondRecipeVisible) return string.Empty;
                    return second3.DisplayName;
                }

                return string.Empty;
            }
        }

        public IList<RecipeImage> SecondImages
        {
            get
            {
                // An empty second slot gives null images, matching the first slot.
                var second = SecondRecipe as RecipeSmallViewItem;
                if (second != null)
                {
                    if (!IsSecondRecipeVisible) return null;
                    return second.Images;
                }

                var second2 = SecondRecipe as ProductViewItem;
                if (second2 != null)
                {
                    if (!IsSecondRecipeVisible) return null;
                    return second2.Images;
                }

                var second3 = SecondRecipe as VideoViewItem;
                if (second3 != null)
                {
                    if (!IsSecondRecipeVisible) return null;
                    return second3.Images;
                }

                return null;
            }
        }

        public bool IsSecondRecipeFavorite
        {
            get
            {
                // False unless the slot holds a recipe item marked favorite.
                var second = SecondRecipe as RecipeSmallViewItem;
                return second != null && (IsSecondRecipeVisible && second.IsFavorite);
            }
            set
            {
                // Only a recipe item in the slot takes the new value and triggers
                // IsSecondRecipeFavorite.
                if (SecondRecipe == null) return; 
                var second = SecondRecipe as RecipeSmallViewItem;
                if (second != null)
                {
                    second.IsFavorite = value;
                    RaisePropertyChanged("IsSecondRecipeFavorite");
                }
            }
        }

        public bool IsSecondRecipePremium
        {
            get
            {
                // False for products, videos and an empty slot.
                var second = SecondRecipe as RecipeSmallViewItem;
                return second != null && (IsSecondRecipeVisible && second.IsPremiumRecipe);
            }
        }

        /// <summary>
        /// Assigned externally, like the toggle command below; the class never calls either.
        /// </summary>
        public ICommand SecondImageClickCommand { get; set; }

        public IMvxCommand ToggleSecondRecipeFavoriteCommand { get; set; }

        /// <summary>
        /// The third slot follows the same pattern as the first two, keyed on ThirdRecipe.
        /// </summary>
        public ViewItem ThirdRecipe { get; set; }

        public bool IsThirdRecipeVisible
        {
            get { return ThirdRecipe != null; }
        }

        public string ThirdImageTitle
        {
            get
            {
                // Title comes from the recipe, product or video in this slot, or else is an empty
                // string.
                var third = ThirdRecipe as RecipeSmallViewItem;
                if (third != null)
                {
                    if (!IsThirdRecipeVisible) return string.Empty;
                    return third.DisplayName;
                }

                var third2 = ThirdRecipe as ProductViewItem;
                if (third2 != null)
                {
                    if (!IsThirdRecipeVisible) return string.Empty;
                    return third2.DisplayName;
                }

                var third3 = ThirdRecipe as VideoViewItem;
                if (third3 != null)
                {
                    if (!IsThirdRecipeVisible) return string.Empty;
                    return third3.DisplayName;
                }

                return string.Empty;
            }
        }

        public IList<RecipeImage> ThirdImages
        {
            get
            {
                // Null when the slot is empty or holds another type.
                var third = ThirdRecipe as RecipeSmallViewItem;
                if (third != null)
                {
                    if (!IsThirdRecipeVisible) return null;
                    return third.Images;
                }

                var third2 = ThirdRecipe as ProductViewItem;
                if (third2 != null)
                {
                    if (!IsThirdRecipeVisible) return null;
                    return third2.Images;
                }

                var third3 = ThirdRecipe as VideoViewItem;
                if (third3 != null)
                {
                    if (!IsThirdRecipeVisible) return null;
                    return third3.Images;
                }

                return null;
            }
        }

        public bool IsThirdRecipeFavorite
        {
            get
            {
                // Favorite reads true only for a recipe item in the slot that reports IsFavorite.
                var third = ThirdRecipe as RecipeSmallViewItem;
                return third != null && (IsThirdRecipeVisible && third.IsFavorite);
            }
            set
            {
                // For a non-recipe or empty slot the assignment is dropped silently.
                if (ThirdRecipe == null) return; 
                var third = ThirdRecipe as RecipeSmallViewItem;
                if (third != null)
                {
                    third.IsFavorite = value;
                    // The notice names this container's property, not the child's.
                    RaisePropertyChanged("IsThirdRecipeFavorite");
                }
            }
        }

        public bool IsThirdRecipePremium
        {
            get
            {
                // Premium applies only to recipe items.
                var third = ThirdRecipe as RecipeSmallViewItem;
                return third != null && (IsThirdRecipeVisible && third.IsPremiumRecipe);
            }
        }

        /// <summary>
        /// Click and toggle commands for the third slot, supplied by the creator.
        /// </summary>
        public ICommand ThirdImageClickCommand { get; set; }

        public IMvxCommand ToggleThirdRecipeFavoriteCommand { get; set; }

        /// <summary>
        /// Fourth and last slot, so one container shows at most four items.
        /// </summary>
        public ViewItem FourthRecipe { get; set; }

        public bool IsFourthRecipeVisible
        {
            get { return FourthRecipe != null; }
        }

        public string FourthImageTitle
        {
            get
            {
                // Uses the same recipe, product, video order as the other slots' titles.
                var fourth = FourthRecipe as RecipeSmallViewItem;
                if (fourth != null)
                {
                    if (!IsFourthRecipeVisible) return string.Empty;
                    return fourth.DisplayName;
                }

                var fourth2 = FourthRecipe as ProductViewItem;
                if (fourth2 != null)
                {
                    if (!IsFourthRecipeVisible) return string.Empty;
                    return fourth2.DisplayName;
                }

                var fourth3 = FourthRecipe as VideoViewItem;
                if (fourth3 != null)
                {
                    if (!IsFourthRecipeVisible) return string.Empty;
                    return fourth3.DisplayName;
                }

                return string.Empty;
            }
        }

        public IList<RecipeImage> FourthImages
        {
            get
            {
                // Null images for an empty fourth slot or an unlisted type.
                var fourth = FourthRecipe as RecipeSmallViewItem;
                if (fourth != null)
                {
                    if (!IsFourthRecipeVisible) return null;
                    return fourth.Images;
                }

                var fourth2 = FourthRecipe as ProductViewItem;
                if (fourth2 != null)
                {
                    if (!IsFourthRecipeVisible) return null;
                    return fourth2.Images;
                }

                var fourth3 = FourthRecipe as VideoViewItem;
                if (fourth3 != null)
                {
                    if (!IsFourthRecipeVisible) return null;
                    return fourth3.Images;
                }

                return null;
            }
        }

        public bool IsFourthRecipeFavorite
        {
            get
            {
                // Only a recipe item's IsFavorite counts here.
                var fourth = FourthRecipe as RecipeSmallViewItem;
                return fourth != null && (IsFourthRecipeVisible && fourth.IsFavorite);
            }
            set
            {
                // Products, videos and an empty slot ignore the new value.
                if (FourthRecipe == null) return; 
                var fourth = FourthRecipe as RecipeSmallViewItem;
                if (fourth != null)
                {
                    fourth.IsFavorite = value;
                    // Raised after the child item is updated, so a reader sees the new value.
                    RaisePropertyChanged("IsFourthRecipeFavorite");
                }
            }
        }

        public bool IsFourthRecipePremium
        {
            get
            {
                // Premium flag applies only to a recipe item.
                var fourth = FourthRecipe as RecipeSmallViewItem;
                return fourth != null && (IsFourthRecipeVisible && fourth.IsPremiumRecipe);
            }
        }

        /// <summary>
        /// Creator-supplied commands for the fourth slot, unused inside this class.
        /// </summary>
        public ICommand FourthImageClickCommand { get; set; }

        public IMvxCommand ToggleFourthRecipeFavoriteCommand { get; set; }
    }
}
