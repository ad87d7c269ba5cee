namespace CydeRo.Core
{
    /// <summary>
    /// Cooking time range of a filter item, in minutes; 0 leaves that side open.
    /// </summary>
    public class RecipeFilterCookingTime
    {
        private RecipeFilterCookingTime(int minMinutes, int maxMinutes)
        {
            MinMinutes = minMinutes;
            MaxMinutes = maxMinutes;
        }

        /// <summary>
        /// A range with no lower bound, e.g. 20 for "at most 20 minutes".
        /// </summary>
        public static RecipeFilterCookingTime CreateCookingTimeWithAtMax(int maxMinutes)
        {
            return new RecipeFilterCookingTime(0, maxMinutes);
        }

        public int MinMinutes { get; private set; }

        public int MaxMinutes { get; private set; }
    }
}
