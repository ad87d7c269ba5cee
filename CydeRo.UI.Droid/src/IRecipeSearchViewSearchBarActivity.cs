/*
 * Declares one parameterless method that an activity implements to start editing its recipe search
 * bar.
 */
namespace CydeRo.UI.Droid
{
    public interface IRecipeSearchViewSearchBarActivity
    {
        void StartRecipeSearchSearchBarEditing();
    }
}
