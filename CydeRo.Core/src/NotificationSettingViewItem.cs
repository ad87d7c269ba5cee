/*
 * Binds one notification setting row. IsEnabled reads and writes the wrapped NotificationSetting
 * directly, so changing it here also changes that shared object. It raises property-change events
 * for IsEnabled and IsConfigurable, and carries the toggle command supplied by the view model.
 */
using System.Windows.Input;
using MvvmCross.Core.ViewModels;

namespace CydeRo.Core
{
	public class NotificationSettingViewItem : MvxNotifyPropertyChanged
	{
		private readonly NotificationSetting _notificationSetting;
		private bool _isConfigurable;

		public NotificationSettingViewItem(NotificationSetting notificationSetting, ICommand toggleNotificationCommand,
		                                   bool isConfigurable)
		{
			_notificationSetting = notificationSetting;
			ToggleNotificationCommand = toggleNotificationCommand;
			IsConfigurable = isConfigurable;
		}

		public NotificationSetting NotificationSetting =>
		    _notificationSetting;

		public NotificationSetting.Identifier Id =>
		    _notificationSetting.Id;

		public string NameDisplayString =>
		    _notificationSetting.Name;

		public bool IsEnabled
		{
			get { return _notificationSetting.IsEnabled; }
			// This writes only to the wrapped object. Storing the value in preferences still needs
			// a call to the process service.
			set { _notificationSetting.IsEnabled = value; RaisePropertyChanged(() => IsEnabled); }
		}

		public bool IsConfigurable
		{
			get { return _isConfigurable; }
			set { _isConfigurable = value; RaisePropertyChanged(() => IsConfigurable); }
		}

		/// <summary>
		/// Supplied through the constructor, so all rows built by the view model share the same
		/// command behaviour.
		/// </summary>
		public ICommand ToggleNotificationCommand { get; private set; }
	}
}
