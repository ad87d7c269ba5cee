/*
 * Class with only a parameterless constructor, no members and no base type.
 */
namespace CydeRo.Core
{
	public class RecipeDetailsImageViewItem
	{
		public RecipeDetailsImageViewItem()
		{
		}
	}
}
