using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using QuasaDex.Data.Core.DataContainer;

namespace CydeRo.Core
{
    /// <summary>
    /// Groups small recipe items into quad containers the way AbstractRecipeShowcaseViewModel
    /// does: slots fill in order and a container is closed after every fourth item or at the end,
    /// so 6 items give one full container and one with its third and fourth slots empty. A tap on
    /// a tile opens the recipe's details.
    /// </summary>
    public class CommonViewItemsGeneratorService : MvxNavigatingObject, ICommonViewItemsGeneratorService
    {
        private readonly INMDataContainerService _dataContainerService;

        public CommonViewItemsGeneratorService(INMDataContainerService dataContainerService)
        {
            _dataContainerService = dataContainerService;
        }

        public RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem> CreateDoubleRecipeContainerViewItem(IList<RecipeSmallViewItem> recipeViewItems)
        {
            var quadContainerViewItems = new List<RecipeSmallQuadContainerViewItem>();

            for (int index = 0; index < recipeViewItems.Count; index += 4)
            {
                var first = recipeViewItems[index];
                var second = recipeViewItems.ElementAtOrDefault(index + 1);
                var third = recipeViewItems.ElementAtOrDefault(index + 2);
                var fourth = recipeViewItems.ElementAtOrDefault(index + 3);

                quadContainerViewItems.Add(new RecipeSmallQuadContainerViewItem
                {
                    FirstRecipe = first,
                    FirstImageClickCommand = CreateShowRecipeDetailsCommand(first),
                    SecondRecipe = second,
                    SecondImageClickCommand = CreateShowRecipeDetailsCommand(second),
                    ThirdRecipe = third,
                    ThirdImageClickCommand = CreateShowRecipeDetailsCommand(third),
                    FourthRecipe = fourth,
                    FourthImageClickCommand = CreateShowRecipeDetailsCommand(fourth)
                });
            }

            return new RecipeSmallContainerViewItem<RecipeSmallQuadContainerViewItem>(quadContainerViewItems);
        }

        /// <summary>
        /// Empty slots get no command. The recipe is handed over through the data container.
        /// </summary>
        private IMvxCommand CreateShowRecipeDetailsCommand(RecipeSmallViewItem recipeViewItem)
        {
            if (recipeViewItem == null)
            {
                return null;
            }

            return new MvxCommand(() => ShowViewModel<RecipeDetailsViewModel>(
                new RecipeDetailsViewModel.Input(_dataContainerService.SaveData(recipeViewItem.Recipe))));
        }
    }
}
