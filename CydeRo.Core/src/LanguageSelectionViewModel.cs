/*
 * Screen for choosing the app language. On appear it builds one LanguageViewItem per language from
 * the process service. Tapping a language that is not yet selected asks for confirmation. After
 * confirmation it stores the choice, rebuilds the items, and navigates to BBRootViewModel.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class LanguageSelectionViewModel : TrackingViewModel
	{
		private readonly INMAlertService _alertService;
		private readonly ILanguageProcessService _languageProcessService;

		private IList<LanguageViewItem> _viewItems;

		public LanguageSelectionViewModel(INMAlertService alertService,
		                                  ILanguageProcessService languageProcessService)
		{
			_alertService = alertService;
			_languageProcessService = languageProcessService;
			_viewItems = new List<LanguageViewItem>();
		}

		public override void OnViewModelWillAppear()
		{
			base.OnViewModelWillAppear();

			// The returned task is not awaited, so ViewItems may be set after appear has returned.
			UpdateViewItems();
		}

		public override string Title =>
		    NMResources.GetString("LanguageSelectionTitle");

		public IList<LanguageViewItem> ViewItems
		{
			get { return _viewItems; }
			set { _viewItems = value; RaisePropertyChanged(() => ViewItems); }
		}

		public IMvxCommand ItemSelectedCommand
		{
			get
			{
				// A new command instance is created on each read of the property.
				return new MvvmCross.Core.ViewModels.MvxCommand<LanguageViewItem>(async (viewItem) =>
				{
				    // Tapping the language that is already selected does nothing and shows no
				    // alert.
				    if (viewItem.IsCurrentlySelectedLanguage)
				    {
				        return;
				    }

				    var confirmationAlertResult = await  _alertService.ShowConfirmationAlertAsync(
			            NMResources.GetString("LanguageSelectionConfirmLanguageChangeTitle"),
			            NMResources.GetString("LanguageSelectionConfirmLanguageChangeMessage"),
			            NMResources.GetString("LanguageSelectionConfirmLanguageChangeConfirmButton"),
			            NMResources.GetString("LanguageSelectionConfirmLanguageChangeDeclineButton"));

				    if (confirmationAlertResult !=NMConfirmationAlertResult.Confirmed)
				    {
				        return;
				    }

				    // Selecting replaces the process service's Language objects, so the items must
				    // be rebuilt afterwards to show the new selection flags.
				    await _languageProcessService.SelectLanguage(viewItem.Language);

				    await UpdateViewItems();

				    ShowViewModel<BBRootViewModel>();
				});
			}
		}

		/// <summary>
		/// ViewItems is assigned a new list rather than filled in place, so the setter raises the
		/// change notification.
		/// </summary>
		private async Task UpdateViewItems()
		{
			var languages = await _languageProcessService.GetLanguages();
			var viewItems = new List<LanguageViewItem>();

			foreach (var language in languages)
			{
				viewItems.Add(new LanguageViewItem(language));
			}

			ViewItems = viewItems;
		}
	}
}
