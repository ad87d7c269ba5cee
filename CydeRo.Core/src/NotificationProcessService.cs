/*
 * Keeps the three notification toggles in memory and mirrors each change into user preferences.
 * Updates look up the stored setting by Id, copy IsEnabled across, write the matching preference
 * flag, and then publish NotificationSettingsChangedMessage. When the preferred-language message
 * arrives, the list is rebuilt so the titles are read from resources again. The enabled states for
 * the rebuilt list come from preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class NotificationProcessService : AbstractProcessService, INotificationProcessService
	{
		private readonly IUserPreferencesDataService _userPreferencesDataService;

		/// <summary>
		/// Replaced with a new list on every language change. A list handed out earlier keeps the
		/// old objects.
		/// </summary>
		private IList<NotificationSetting> _notificationSettings;

		public NotificationProcessService(IMvxMessenger messenger,
		                                  IUserPreferencesDataService userPreferencesDataService)
		{
			_userPreferencesDataService = userPreferencesDataService;

			// The list is built before subscribing, so the handler never finds it null.
			InitializeNotificationSettings();

			// The subscription is made with a strong reference, so the messenger keeps this
			// service reachable for as long as the subscription lasts.
			messenger.Subscribe<NMPreferredLanguageDidChangeMessage>(HandlePreferredLanguageDidChangeMessage, MvxReference.Strong);
		}

		public Task<IList<NotificationSetting>> GetNotificationSettings()
		{
			return Task.FromResult(_notificationSettings);
		}

		/// <summary>
		/// All settings are written first and a single change message is published at the end. The
		/// message goes out even for an empty list.
		/// </summary>
		public Task UpdateNotificationSettings(IList<NotificationSetting> notificationSettings)
		{
			foreach (var notificationSetting in notificationSettings)
			{
				UpdateNotificationSettingWithoutPublishingChangeMessage(notificationSetting);
			}

			Mvx.Resolve<IMvxMessenger>().Publish(new NotificationSettingsChangedMessage(this));

			return Task.FromResult<object>(null);
		}

		public Task UpdateNotificationSetting(NotificationSetting notificationSetting)
		{
			UpdateNotificationSettingWithoutPublishingChangeMessage(notificationSetting);

			Mvx.Resolve<IMvxMessenger>().Publish(new NotificationSettingsChangedMessage(this));

			return Task.FromResult<object>(null);
		}

		private void InitializeNotificationSettings()
		{
			_notificationSettings = new List<NotificationSetting>
			{
				new NotificationSetting(
					NotificationSetting.Identifier.News,
					NMResources.GetString("NotificationSettingNewsTitle"),
					_userPreferencesDataService.AreNewsNotificationsEnabled),

				new NotificationSetting(
					NotificationSetting.Identifier.Recipes,
					NMResources.GetString("NotificationSettingRecipesTitle"),
					_userPreferencesDataService.AreRecipeNotificationsEnabled),

				new NotificationSetting(
					NotificationSetting.Identifier.CyvaVioMagazine,
					NMResources.GetString("NotificationSettingNewspaperTitle"),
					_userPreferencesDataService.AreNewspaperNotificationsEnabled)
			};
		}

		/// <summary>
		/// Matches by Id. An Id not in the list leaves the lookup null, which makes the next line
		/// throw.
		/// </summary>
		private void UpdateNotificationSettingWithoutPublishingChangeMessage(NotificationSetting notificationSetting)
		{
			var notificationSettingForId =
				_notificationSettings.FirstOrDefault(ns => ns.Id == notificationSetting.Id);

			notificationSettingForId.IsEnabled = notificationSetting.IsEnabled;

			UpdateNotificationSettingInUserPreferences(notificationSettingForId);
		}

		private void UpdateNotificationSettingInUserPreferences(NotificationSetting notificationSetting)
		{
			// Each Identifier maps to one preference flag. An Id outside the three cases changes
			// no preference.
			switch (notificationSetting.Id)
			{
			case NotificationSetting.Identifier.News:
				_userPreferencesDataService.AreNewsNotificationsEnabled = notificationSetting.IsEnabled;
				break;
			case NotificationSetting.Identifier.Recipes:
				_userPreferencesDataService.AreRecipeNotificationsEnabled = notificationSetting.IsEnabled;
				break;
			case NotificationSetting.Identifier.CyvaVioMagazine:
				_userPreferencesDataService.AreNewspaperNotificationsEnabled = notificationSetting.IsEnabled;
				break;
			}
		}

		private void HandlePreferredLanguageDidChangeMessage(NMPreferredLanguageDidChangeMessage obj)
		{
			InitializeNotificationSettings();
		}
	}

	public class NotificationSetting
	{
		/// <summary>
		/// Values are 0, 1 and 2 in declaration order.
		/// </summary>
		public enum Identifier
		{
			News = 0,
			Recipes,
			CyvaVioMagazine
		}

		/// <summary>
		/// Leaves Id as News, Name as null and IsEnabled as false.
		/// </summary>
		public NotificationSetting()
		{
		}

		public NotificationSetting(Identifier id, string name, bool isEnabled)
		{
			Id = id;
			Name = name;
			IsEnabled = isEnabled;
		}

		public Identifier Id { get; private set; }

		public string Name { get; private set; }

		public bool IsEnabled { get; set; }
	}
}
