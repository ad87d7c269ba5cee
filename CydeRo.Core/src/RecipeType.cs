/*
 * Recipe type, GlutenFree or Any; GlutenFree has value zero, so it is the default.
 */
namespace CydeRo.Core
{
    public enum RecipeType
    {
        GlutenFree,
		Any
    }
}
