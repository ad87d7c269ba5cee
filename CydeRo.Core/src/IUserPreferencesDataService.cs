/*
 * Holds user preferences as read-write properties: one-time flags, usage counters for cooking
 * mode, favorites, cooking and the rating prompt, the cookbook sort option, favorite
 * recommendations with their generation time, the language, notification switches, recent search
 * terms and the fields of the registration form.
 */
using System;
using System.Collections.Generic;

namespace CydeRo.Core
{
	public interface IUserPreferencesDataService
	{
		bool HaveCredentialsBeenCleanedOnFirstLaunch { get; set; }
		bool HasShownPersonAmountChangeAlert { get; set; }
		int NumberOfTimesCookingModeHasBeenOpened { get; set; }
		bool HasUsedHitBySpoonFeature { get; set; }
		int AppLaunchAndForegroundingCount { get; set; }
		int NumberOfTimesShownRatingUI { get; set; }
		/// <summary>
		/// Nullable, so it can hold no day at all, unlike TimeOfFavoriteRecommendationGeneration
		/// below, which always has a value.
		/// </summary>
		DateTime? DayLastShownRatingUI { get; set; }
		bool IsFreshInstallation { get; set; }
		string CurrentStoredVersionNumberString { get; set; }
		CookbookSortOption CookbookSortOption { get; set; }
		string FavoriteRecipesListId { get; set; }
		DateTime TimeOfFavoriteRecommendationGeneration { get; set; }
		IList<string> CurrentFavoriteRecommendation { get; set; }
		/// <summary>
		/// Nullable, and LanguageCode also has an Unknown member, so a reader may meet either null
		/// or Unknown.
		/// </summary>
		LanguageCode? SelectedLanguageCode { get; set; }
		int NumberOfTimesNotificationPermissionMotivationHasBeenDisplayed { get; set; }
		int NumberOfTimesARecipeHasBeenFavorited { get; set; }
		int NumberOfTimesARecipeHasBeenCooked { get; set; }
		int NumberOfTimesAFeaturedRecipeHasBeenOpened { get; set; }
		int NumberOfTimesAWeekendRecipeHasBeenOpened { get; set; }
		bool AreNewsNotificationsEnabled { get; set; }
		bool AreRecipeNotificationsEnabled { get; set; }
		bool AreNewspaperNotificationsEnabled { get; set; }
		bool ShowAllRecipesWithGlutenfreeSubscription { get; set; }
		bool HasShownWhatsNewPopup { get; set; }
		IList<string> OrderedLastUserSearchTerms { get; set; }
		string RegistrationEmail { get; set; }
		/// <summary>
		/// Kept as an int, not as the RegistrationSalutation enum.
		/// </summary>
		int RegistrationSalutation { get; set; }
		string RegistrationFirstName { get; set; }
		string RegistrationLastName { get; set; }
		bool RegistrationIsSubscribedToNewsletter { get; set; }
	}
}
