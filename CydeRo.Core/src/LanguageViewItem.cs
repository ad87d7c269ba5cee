/*
 * Adapts a Language for list display by exposing its name, its selected flag, and the Language
 * itself.
 */
namespace CydeRo.Core
{
	public class LanguageViewItem
	{
		private readonly Language _language;

		public LanguageViewItem(Language language)
		{
			_language = language;
		}

		public Language Language =>
		    _language;

		public string LanguageDisplayString =>
            _language.Name;

		public bool IsCurrentlySelectedLanguage =>
		    _language.IsCurrentlySelectedLanguage;
	}
}
