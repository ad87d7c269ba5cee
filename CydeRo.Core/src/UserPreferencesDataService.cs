/*
 * Reads and writes each app setting (flags, counters, dates, lists and registration details)
 * straight through to an injected preference store. Nothing is cached, so every get and set is a
 * separate call to that store. Most properties are one-line bool, int or string wrappers that pass
 * a default for the case where nothing is stored. Dates are encoded as text, and enums as
 * integers, with a -1 sentinel or a removed key standing for null. The recent search terms are
 * spread over numbered keys, and the slot count comes from the configuration service, so the read
 * helper and the write helper must agree on both the key prefix and that count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using QuasaDex.Data.Core.UserPreferences;

namespace CydeRo.Core
{
    /// <summary>
    /// Typed access to user settings over a key-value store; each property maps to one fixed key,
    /// so renaming a key string orphans values already saved on devices.
    /// </summary>
    public class UserPreferencesDataService : IUserPreferencesDataService
    {
        private const string HaveCredentialsBeenCleanedOnFirstLaunchKey = "HaveCredentialsBeenCleanedOnFirstLaunchKey";
        private const string HasShownPersonAmountChangeAlertKey = "HasShownPersonAmountChangeAlertKey";
        private const string NumberOfTimesCookingModeHasBeenOpenedKey = "NumberOfTimesCookingModeHasBeenOpenedKey";
        private const string HasUsedHitBySpoonFeatureKey = "HasUsedHitBySpoonFeatureKey";
        private const string AppLaunchAndForegroundingCountKey = "AppLaunchAndForegroundingCountKey";
        private const string NumberOfTimesShownRatingUIKey = "NumberOfTimesShownRatingUIKey";
        private const string DayLastShownRatingUIKey = "DayLastShownRatingUIKey";
        /// <summary>
        /// The stored key string ends in "StringKey" while the constant's name does not; the
        /// constant can be renamed freely, but the string must stay as it is to keep reading
        /// existing values.
        /// </summary>
        private const string IsFreshInstallationKey = "IsFreshInstallationStringKey";
        private const string CurrentStoredVersionNumberStringKey = "CurrentStoredVersionNumberStringKey";
        private const string CookbookSortOptionKey = "CookbookSortOptionKey";
        private const string FavoriteRecipesListIdKey = "FavoriteRecipesListIdKey";
        private const string TimeOfFavoriteRecommendationGenerationKey = "TimeOfFavoriteRecommendationGenerationKey";
        private const string CurrentFavoriteRecommendationKey = "CurrentFavoriteRecommendationKey";
        private const string SelectedLanguageCodeKey = "SelectedLanguageCodeKey";
        private const string NumberOfTimesNotificationPermissionMotivationHasBeenDisplayedKey = "NumberOfTimesNotificationPermissionMotivationHasBeenDisplayedKey";
        private const string NumberOfTimesARecipeHasBeenFavoritedKey = "NumberOfTimesARecipeHasBeenFavoritedKey";
        private const string NumberOfTimesARecipeHasBeenCookedKey = "NumberOfTimesARecipeHasBeenCookedKey";
        private const string NumberOfTimesAFeaturedRecipeHasBeenOpenedKey = "NumberOfTimesAFeaturedRecipeHasBeenOpenedKey";
        private const string NumberOfTimesAWeekendRecipeHasBeenOpenedKey = "NumberOfTimesAWeekendRecipeHasBeenOpenedKey";
        private const string AreNewsNotificationsEnabledKey = "AreNewsNotificationsEnabledKey";
        private const string AreRecipeNotificationsEnabledKey = "AreRecipeNotificationsEnabledKey";
        private const string AreNewspaperNotificationsEnabledKey = "AreNewspaperNotificationsEnabledKey";
        /// <summary>
        /// This key string lacks the "Key" suffix the others carry; changing it to match would lose
        /// the saved value.
        /// </summary>
        private const string ShowAllRecipesWithGlutenfreeSubscriptionKey = "ShowAllRecipesWithGlutenfreeSubscription";
        private const string HasShownWhatsNewPopupKey = "HasShownWhatsNewPopupKey";
        /// <summary>
        /// Used only as a prefix: an index is appended to form the keys "LastUserSearchTermsKey0",
        /// "LastUserSearchTermsKey1" and so on, one per search term.
        /// </summary>
        private const string LastUserSearchTermsKey = "LastUserSearchTermsKey";
        private const string RegistrationEmailKey = "RegistrationEmailKey";
        private const string RegistrationSalutationKey = "RegistrationSalutationKey";
        private const string RegistrationFirstNameKey = "RegistrationFirstNameKey";
        private const string RegistrationLastNameKey = "RegistrationLastNameKey";
        private const string RegistrationIsSubscribedToNewsletterKey = "RegistrationIsSubscribedToNewsletterKey";

        /// <summary>
        /// Backing store for every property; each getter and setter calls it directly.
        /// </summary>
        private readonly INMUserPreferencesService _userPreferencesService;
        /// <summary>
        /// Consulted only for LastUserSearchTermsAmount, which sets how many search-term slots are
        /// read and cleared.
        /// </summary>
        private readonly IConfigurationService _configurationService;

        public UserPreferencesDataService(INMUserPreferencesService userPreferencesService, IConfigurationService configurationService)
        {
            _userPreferencesService = userPreferencesService;
            _configurationService = configurationService;
        }

        /// <summary>
        /// Defaults to false, so a device with nothing stored reads as not yet cleaned.
        /// </summary>
        public bool HaveCredentialsBeenCleanedOnFirstLaunch
        {
            get
            {
                return _userPreferencesService.GetBool(HaveCredentialsBeenCleanedOnFirstLaunchKey, false);
            }
            set
            {
                _userPreferencesService.PutBool(HaveCredentialsBeenCleanedOnFirstLaunchKey, value);
            }
        }

        public bool HasShownPersonAmountChangeAlert
        {
            get
            {
                return _userPreferencesService.GetBool(HasShownPersonAmountChangeAlertKey, false);
            }
            set
            {
                _userPreferencesService.PutBool(HasShownPersonAmountChangeAlertKey, value);
            }
        }

        /// <summary>
        /// Counters default to 0. Writing `x.NumberOfTimesCookingModeHasBeenOpened++` performs a
        /// get and then a separate set, so the increment is not atomic across threads.
        /// </summary>
        public int NumberOfTimesCookingModeHasBeenOpened
        {
            get
            {
                return _userPreferencesService.GetInt(NumberOfTimesCookingModeHasBeenOpenedKey, 0);
            }
            set
            {
                _userPreferencesService.PutInt(NumberOfTimesCookingModeHasBeenOpenedKey, value);
            }
        }

        public int AppLaunchAndForegroundingCount
        {
            get
            {
                return _userPreferencesService.GetInt(AppLaunchAndForegroundingCountKey, 0);
            }
            set
            {
                _userPreferencesService.PutInt(AppLaunchAndForegroundingCountKey, value);
            }
        }

        public int NumberOfTimesShownRatingUI
        {
            get
            {
                return _userPreferencesService.GetInt(NumberOfTimesShownRatingUIKey, 0);
            }
            set
            {
                _userPreferencesService.PutInt(NumberOfTimesShownRatingUIKey, value);
            }
        }

        /// <summary>
        /// Stored as the tick count of the DateTime in plain text; null or empty reads back as
        /// null.
        /// </summary>
        public DateTime? DayLastShownRatingUI
        {
            // The ticks constructor yields a DateTime of Kind Unspecified, so a Utc or Local
            // marker on the written value is not restored. For example, a value with ticks
            // 636000000000000000 is saved as that digit string and comes back with the same ticks
            // but no zone.
            get
            {
                string retrievedDateString = _userPreferencesService.GetString(DayLastShownRatingUIKey) ?? null;

                if (String.IsNullOrEmpty(retrievedDateString))
                {
                    return null;
                }
                else
                {
                    // Int64.Parse throws if the stored text is not a whole number.
                    return new DateTime(Int64.Parse(retrievedDateString));
                }
            }
            set
            {
                // Writing null stores a null string, which the getter reads back as null.
                _userPreferencesService.PutString(DayLastShownRatingUIKey, value == null ? null : value.Value.Ticks.ToString());
            }
        }

        /// <summary>
        /// Defaults to true, so a device with nothing stored counts as a fresh installation.
        /// </summary>
        public bool IsFreshInstallation
        {
            get
            {
                // Passing true as the default means the flag only becomes false once something
                // explicitly writes false.
                return _userPreferencesService.GetBool(IsFreshInstallationKey, true);
            }
            set
            {
                _userPreferencesService.PutBool(IsFreshInstallationKey, value);
            }
        }


        public string CurrentStoredVersionNumberString
        {
            get
            {
                // No default is passed here, so what an absent version string reads as is decided
                // by the store's GetString.
                return _userPreferencesService.GetString(CurrentStoredVersionNumberStringKey);
            }
            set
            {
                _userPreferencesService.PutString(CurrentStoredVersionNumberStringKey, value);
            }
        }

        public bool HasUsedHitBySpoonFeature
        {
            get
            {
                return _userPreferencesService.GetBool(HasUsedHitBySpoonFeatureKey, false);
            }
            set
            {
                _userPreferencesService.PutBool(HasUsedHitBySpoonFeatureKey, value);
            }
        }

        /// <summary>
        /// With nothing stored, this reads back as the enum member whose value is 0.
        /// </summary>
        public CookbookSortOption CookbookSortOption
        {
            get
            {
                // The cast accepts any stored int, so a number with no matching member comes back
                // as an undefined enum value instead of failing.
                return (CookbookSortOption)_userPreferencesService.GetInt(CookbookSortOptionKey, 0);
            }
            set
            {
                _userPreferencesService.PutInt(CookbookSortOptionKey, (int)value);
            }
        }

        public string FavoriteRecipesListId
        {
            get
            {
                // Returned as stored. An unset list id is whatever GetString yields for a missing
                // key.
                return _userPreferencesService.GetString(FavoriteRecipesListIdKey);
            }
            set
            {
                _userPreferencesService.PutString(FavoriteRecipesListIdKey, value);
            }
        }

        /// <summary>
        /// Stored as a sortable "s" string in UTC; a missing or unparsable value reads back as
        /// default(DateTime).
        /// </summary>
        public DateTime TimeOfFavoriteRecommendationGeneration
        {
            get
            {
                DateTime dateTime;
                var storedTimeString = _userPreferencesService.GetString(TimeOfFavoriteRecommendationGenerationKey);
                // AssumeUniversal treats the stored text as UTC, matching the setter's
                // ToUniversalTime conversion.
                if (storedTimeString != null && DateTime.TryParseExact(storedTimeString, "s", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out dateTime))
                {
                    // Because AdjustToUniversal is not also passed, the parsed UTC time is
                    // returned converted to local time with Kind Local, not as a Utc value.
                    return dateTime;
                }
                // default(DateTime) is 0001-01-01 00:00:00, and callers see it both when nothing
                // was ever written and when the stored text does not match the "s" pattern.
                return default(DateTime);
            }
            // ToUniversalTime treats a value of Kind Unspecified as local time and leaves a Utc
            // value unchanged, so the Kind of the incoming value decides what instant is saved.
            set
            {
                // Example: a local time is converted to UTC first and then formatted as
                // "2016-05-01T10:30:00", with no zone suffix.
                string storedTimeString = value.ToUniversalTime().ToString("s", CultureInfo.InvariantCulture);
                // The "s" format drops fractions of a second. A time written as 10:30:00.900 reads
                // back as 10:30:00, up to a second earlier.
                _userPreferencesService.PutString(TimeOfFavoriteRecommendationGenerationKey, storedTimeString);
            }
        }


        public IList<string> CurrentFavoriteRecommendation
        {
            get
            {
                // No null check or default is applied here; what a missing key yields is decided
                // by GetList.
                return _userPreferencesService.GetList<string>(CurrentFavoriteRecommendationKey);
            }
            set
            {
                // Null removes the key instead of storing an empty list.
                if (value == null)
                {
                    _userPreferencesService.Remove(CurrentFavoriteRecommendationKey);
                }
                else
                {
                    _userPreferencesService.PutList<string>(CurrentFavoriteRecommendationKey, value);
                }
            }
        }

        /// <summary>
        /// -1 means no language chosen; null removes the key so the getter returns null.
        /// </summary>
        public LanguageCode? SelectedLanguageCode
        {
            get
            {
                // Trace: with nothing stored GetInt returns -1, giving null; with 2 stored the
                // result is (LanguageCode)2.
                int storedSelectedLanguageCode = _userPreferencesService.GetInt(SelectedLanguageCodeKey, -1);

                if (storedSelectedLanguageCode == -1)
                {
                    return null;
                }
                else
                {
                    // The cast does not check that the stored number is a defined LanguageCode
                    // member.
                    return (LanguageCode)storedSelectedLanguageCode;
                }
            }
            set
            {
                if (value == null)
                {
                    _userPreferencesService.Remove(SelectedLanguageCodeKey);
                }
                else
                {
                    // A member whose numeric value is -1 would read back as null, because -1 is
                    // the no-selection sentinel in the getter.
                    _userPreferencesService.PutInt(SelectedLanguageCodeKey, (int)value);
                }
            }
        }

        /// <summary>
        /// Like the other counters, this defaults to 0 and is stored as a plain int with no bounds
        /// applied here.
        /// </summary>
        public int NumberOfTimesNotificationPermissionMotivationHasBeenDisplayed
        {
            get
            {
                return _userPreferencesService.GetInt(NumberOfTimesNotificationPermissionMotivationHasBeenDisplayedKey, 0);
            }
            set
            {
                _userPreferencesService.PutInt(NumberOfTimesNotificationPermissionMotivationHasBeenDisplayedKey, value);
            }
        }

        /// <summary>
        /// The recipe counters below follow the same read-with-default-0 and write-through pattern.
        /// </summary>
        public int NumberOfTimesARecipeHasBeenFavorited
        {
            get
            {
                return _userPreferencesService.GetInt(NumberOfTimesARecipeHasBeenFavoritedKey, 0);
            }
            set
            {
                _userPreferencesService.PutInt(NumberOfTimesARecipeHasBeenFavoritedKey, value);
            }
        }

        public int NumberOfTimesARecipeHasBeenCooked
        {
            get
            {
                return _userPreferencesService.GetInt(NumberOfTimesARecipeHasBeenCookedKey, 0);
            }
            set
            {
                _userPreferencesService.PutInt(NumberOfTimesARecipeHasBeenCookedKey, value);
            }
        }

        public int NumberOfTimesAFeaturedRecipeHasBeenOpened
        {
            get
            {
                return _userPreferencesService.GetInt(NumberOfTimesAFeaturedRecipeHasBeenOpenedKey, 0);
            }
            set
            {
                _userPreferencesService.PutInt(NumberOfTimesAFeaturedRecipeHasBeenOpenedKey, value);
            }
        }

        public int NumberOfTimesAWeekendRecipeHasBeenOpened
        {
            get
            {
                return _userPreferencesService.GetInt(NumberOfTimesAWeekendRecipeHasBeenOpenedKey, 0);
            }
            set
            {
                _userPreferencesService.PutInt(NumberOfTimesAWeekendRecipeHasBeenOpenedKey, value);
            }
        }

        /// <summary>
        /// The three notification flags default to false, so each kind counts as off until
        /// something writes true.
        /// </summary>
        public bool AreNewsNotificationsEnabled
        {
            get
            {
                return _userPreferencesService.GetBool(AreNewsNotificationsEnabledKey, false);
            }
            set
            {
                _userPreferencesService.PutBool(AreNewsNotificationsEnabledKey, value);
            }
        }

        public bool AreRecipeNotificationsEnabled
        {
            get
            {
                return _userPreferencesService.GetBool(AreRecipeNotificationsEnabledKey, false);
            }
            set
            {
                _userPreferencesService.PutBool(AreRecipeNotificationsEnabledKey, value);
            }
        }

        public bool AreNewspaperNotificationsEnabled
        {
            get
            {
                return _userPreferencesService.GetBool(AreNewspaperNotificationsEnabledKey, false);
            }
            set
            {
                _userPreferencesService.PutBool(AreNewspaperNotificationsEnabledKey, value);
            }
        }

        public bool ShowAllRecipesWithGlutenfreeSubscription
        {
            get
            {
                // Reads through the key whose string lacks the usual suffix, described on the
                // constant above.
                return _userPreferencesService.GetBool(ShowAllRecipesWithGlutenfreeSubscriptionKey, false);
            }
            set
            {
                _userPreferencesService.PutBool(ShowAllRecipesWithGlutenfreeSubscriptionKey, value);
            }
        }

        public bool HasShownWhatsNewPopup
        {
            get
            {
                // Defaults to false, so the popup counts as not yet shown on a device with nothing
                // stored.
                return _userPreferencesService.GetBool(HasShownWhatsNewPopupKey, false);
            }
            set
            {
                _userPreferencesService.PutBool(HasShownWhatsNewPopupKey, value);
            }
        }

        /// <summary>
        /// Search terms are kept under numbered keys, key plus index, in the order given.
        /// </summary>
        public IList<string> OrderedLastUserSearchTerms
        {
            get
            {
                // Each read builds a new list, so editing the returned list changes nothing in
                // storage until it is assigned back to this property.
                return RetrieveOrderedLastUserSearchTerms();
            }
            set
            {
                // Assigning replaces the whole ordered set: slot i gets element i, and surplus
                // older slots are cleared.
                StoreLastUserSearchTermsInOrder(value);
            }
        }

        public string RegistrationEmail
        {
            get
            {
                // The registration strings are returned exactly as GetString gives them, with no
                // trimming or default.
                return _userPreferencesService.GetString(RegistrationEmailKey);
            }
            set
            {
                _userPreferencesService.PutString(RegistrationEmailKey, value);
            }
        }

        /// <summary>
        /// Uses the GetInt overload with no explicit default.
        /// </summary>
        public int RegistrationSalutation
        {
            get
            {
                // Which value an unset salutation yields depends on that overload of GetInt.
                return _userPreferencesService.GetInt(RegistrationSalutationKey);
            }
            set
            {
                _userPreferencesService.PutInt(RegistrationSalutationKey, value);
            }
        }

        public string RegistrationFirstName
        {
            get
            {
                return _userPreferencesService.GetString(RegistrationFirstNameKey);
            }
            set
            {
                // Stored as given, including null or empty strings, since no checks are applied
                // before PutString.
                _userPreferencesService.PutString(RegistrationFirstNameKey, value);
            }
        }

        public string RegistrationLastName
        {
            get
            {
                return _userPreferencesService.GetString(RegistrationLastNameKey);
            }
            set
            {
                // Like the first name, the last name is written without validation.
                _userPreferencesService.PutString(RegistrationLastNameKey, value);
            }
        }

        /// <summary>
        /// Defaults to true when the user has never set it.
        /// </summary>
        public bool RegistrationIsSubscribedToNewsletter
        {
            get
            {
                return _userPreferencesService.GetBool(RegistrationIsSubscribedToNewsletterKey, true);
            }
            set
            {
                // Writing false is needed to record an opt-out, since an absent value reads as
                // true.
                _userPreferencesService.PutBool(RegistrationIsSubscribedToNewsletterKey, value);
            }
        }

        /// <summary>
        /// Reads slots 0 up to the configured amount and skips blank ones, so the result may be
        /// shorter than the configured amount.
        /// </summary>
        private IList<string> RetrieveOrderedLastUserSearchTerms()
        {
            IList<string> retrievedSearchTerms = new List<string>();
            // The amount is read again on every call. A value of 0 or less skips the loop and
            // returns an empty list.
            int amountOfSearchTermsToRetrieve = _configurationService.LastUserSearchTermsAmount;

            for (int i = 0; i < amountOfSearchTermsToRetrieve; i++)
            {
                // The key is the prefix plus the index, for example "LastUserSearchTermsKey3" for
                // i = 3.
                var retrievedSearchTerm = this._userPreferencesService.GetString(LastUserSearchTermsKey + i);
                // Blank or whitespace slots are skipped, so later terms move up. With an amount of
                // 3 and slots "pasta", "" and "soup", the result is ["pasta", "soup"].
                if (!String.IsNullOrWhiteSpace(retrievedSearchTerm))
                {
                    retrievedSearchTerms.Add(retrievedSearchTerm);
                }
            }
            return retrievedSearchTerms;
        }

        /// <summary>
        /// Writes as many slots as are passed in; older slots with higher indexes within the
        /// configured amount are removed. A null list
        /// throws.
        /// </summary>
        private void StoreLastUserSearchTermsInOrder(IList<string> searchTerms)
        {
            // Example with a configured amount of 5: storing ["soup", "pasta"] writes slots 0 and
            // 1, and the loop below removes slots 2, 3 and 4.
            for (int i = 0; i < searchTerms.Count; i++)
            {
                // A whitespace term is still written here but is skipped on read, so the list read
                // back can be shorter than the one stored.
                this._userPreferencesService.PutString(LastUserSearchTermsKey + i, searchTerms[i]);
            }
            // When the list has at least as many items as the configured amount, this loop does
            // nothing. Items at indexes at or beyond the amount are then written but never read
            // back by RetrieveOrderedLastUserSearchTerms.
            for (int i = searchTerms.Count; i < _configurationService.LastUserSearchTermsAmount; i++)
            {
                // Removing the key, rather than writing an empty string, leaves no entry for that
                // slot.
                this._userPreferencesService.Remove(LastUserSearchTermsKey + i);
            }
        }
    }
}
