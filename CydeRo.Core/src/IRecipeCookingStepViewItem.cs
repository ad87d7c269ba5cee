/*
 * A cooking step item with a fixed title and a selection flag that can be changed.
 */
namespace CydeRo.Core
{
    public interface IRecipeCookingStepViewItem
    {
        string Title { get; }
        bool IsSelected { get; set; }
    }
}
