/*
 * Category of a recipe: featured, weekend, or Unknown, which has value zero and is the default.
 */
namespace CydeRo.Core
{
	public enum RecipeCategoryType
	{
		Unknown,
		Featured,
		Weekend
	}
}
