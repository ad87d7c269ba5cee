using System.Collections.Generic;

namespace CydeRo.Core
{
    /// <summary>
    /// Criteria of one recipe search. The search service sets Position and Count for each page
    /// and the process service sets LanguageCode, so callers fill in only the text, the categories
    /// and the cooking time range.
    /// </summary>
    public class RecipeSearchParams
    {
        public RecipeSearchParams()
        {
            CategoryOids = new List<int>();
        }

        public RecipeSearchParams(string text) : this()
        {
            Text = text;
        }

        /// <summary>
        /// Blank text searches all recipes.
        /// </summary>
        public string Text { get; set; }

        public IList<int> CategoryOids { get; private set; }

        /// <summary>
        /// 0 leaves that side of the range open.
        /// </summary>
        public int CookingTimeMin { get; set; }

        public int CookingTimeMax { get; set; }

        public int Position { get; set; }

        public int Count { get; set; }

        public string LanguageCode { get; set; }

        public void AddCategoryOids(IList<int> categoryOids)
        {
            foreach (var categoryOid in categoryOids)
            {
                CategoryOids.Add(categoryOid);
            }
        }

        public override string ToString()
        {
            return $"{nameof(Text)}={Text}, {nameof(CategoryOids)}=[{string.Join(",", CategoryOids)}], {nameof(CookingTimeMin)}={CookingTimeMin}, {nameof(CookingTimeMax)}={CookingTimeMax}, {nameof(Position)}={Position}, {nameof(Count)}={Count}, {nameof(LanguageCode)}={LanguageCode}";
        }
    }
}
