/*
 * Exposes a recipe's detail header for binding: id, title, images, cooking time text and a
 * vegetarian flag, all read from the base class's recipe details. Favorite state and header height
 * are stored here and announce changes when set.
 */
using QuasaDex.Resources.Core;
using System.Collections.Generic;
using System.Linq;

namespace CydeRo.Core
{
    public class RecipeDetailsHeaderViewItem : AbstractRecipeDetailsViewItem
    {
        protected readonly INumberFormattingService _numberFormattingService;

        private bool _isFavorite;
        private int _headerHeight;
        
        public RecipeDetailsHeaderViewItem(RecipeDetails recipeDetails, bool isFavorite) : base(recipeDetails)
        {
            // Resolved here, so INumberFormattingService must be registered before any instance is
            // created.
            _numberFormattingService = MvvmCross.Platform.Mvx.Resolve<INumberFormattingService>();
            _isFavorite = isFavorite;
        }

        /// <summary>
        /// Reads RecipeDetail.RecipeHeader without null checks, as do DisplayName and Images, so
        /// both must be set.
        /// </summary>
        public long RecipeId
        {
            get { return RecipeDetail.RecipeHeader.Oid; }
        }

        public string DisplayName
        {
            get { return RecipeDetail.RecipeHeader.Title ?? string.Empty; }
        }

        public IList<RecipeImage> Images
        {
            get { return RecipeDetail.RecipeImages; }
        }

        public string TimeToCookDisplayString
        {
            get
            {
                if (RecipeDetail == null || RecipeDetail.CookingTimes == null)
                {
                    return string.Empty;
                }

                // Times are split by IsActiveTime. With entries of 10 and 15 active and 30
                // passive, the service gets 25 and 55. An empty list gives 0 and 0.
                var activeTimeInMinutes = RecipeDetail.CookingTimes.Where(x => x.IsActiveTime).Sum(x => x.Time);
                var passiveTimeInMinutes = RecipeDetail.CookingTimes.Where(x => !x.IsActiveTime).Sum(x => x.Time);

                return _numberFormattingService.GetTimeToCookString(activeTimeInMinutes, activeTimeInMinutes + passiveTimeInMinutes);
            }
        }

        public string IsVegetarianInfoString
        {
            get { return NMResources.GetString("CookbookIsVegetarianInfoString"); }
        }

        public bool IsVegetarian
        {
            get
            {
                var categories = RecipeDetail?.Categories;
                if (categories == null) return false;
                // Vegetarian when any category's Id matches the vegetarian category's Oid. Null
                // categories or null details give false.
                return categories.Any(c => c.Id == Categories.Vegetarian.Oid);
            }
        }

        public bool IsFavorite
        {
            get { return _isFavorite; }
            set
            {
                // Notifies even when the value is unchanged. HeaderHeight behaves the same way.
                _isFavorite = value;
                RaisePropertyChanged("IsFavorite");
            }
        }

        public int HeaderHeight
        {
            get { return _headerHeight; }
            set
            {
                _headerHeight = value;
                RaisePropertyChanged("HeaderHeight");
            }
        }
    }
}
