/*
 * Recipe view item with an unknown category whose RemoveCommand runs the given command with this
 * item as its parameter.
 */
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
    public class RecipeScanResultViewItem : AbstractRecipeViewItem
    {
        public RecipeScanResultViewItem(Recipe recipe, IMvxCommand removeItemCommand) : base(recipe, RecipeCategoryType.Unknown)
        {
            RemoveCommand = new MvxCommand(() => removeItemCommand.Execute(this));
        }

        public IMvxCommand RemoveCommand { get; set; }
    }
}
