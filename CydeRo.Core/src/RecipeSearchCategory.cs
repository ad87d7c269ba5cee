/*
 * Holds a recipe search category: an integer OID, a multilingual name and an icon, all set once in
 * the constructor and read-only from outside.
 */
namespace CydeRo.Core
{
    public class RecipeSearchCategory
    {
        public RecipeSearchCategory(int oid, MultilingualString categoryName, ImageResource icon)
        {
            Oid = oid;
            Name = categoryName;
            Icon = icon;
        }

        public int Oid { get; private set; }

        public MultilingualString Name { get; private set; }

        public ImageResource Icon { get; private set; }
    }
}
