/*
 * Empty ViewItem subtype; only its type sets it apart from other items.
 */
namespace CydeRo.Core {
    public class RecipeSearchInvisibleSpaceViewItem : ViewItem {

    }
}
