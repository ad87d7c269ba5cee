/*
 * String ids for the today screen and the current magazine screen, each with a gluten-free
 * variant, and an id for trending search terms.
 */
namespace CydeRo.Core
{
	public static class ScreenOids
	{
		public const string TodayScreen = "20000";
		public const string CurrentMagazineScreen = "20001";
		public const string TodayGlutenFreeScreen = "20010";
		public const string CurrentMagazineGlutenfreeScreen = "20011";
		public const string TrendingSearchTerms = "20100";
	}
}
