using System.Collections.Generic;
using MvvmCross.Platform;

namespace CydeRo.Core
{
    /// <summary>
    /// A text in each of the app's languages.
    /// </summary>
    public class MultilingualString
    {
        private readonly Dictionary<LanguageCode, string> _translations;

        public MultilingualString(Dictionary<LanguageCode, string> translations)
        {
            _translations = translations;
        }

        /// <summary>
        /// The text in the language selected in the app, or the German text when there is none in
        /// that language.
        /// </summary>
        public string DefaultTranslation
        {
            get
            {
                var selectedLanguageCode = Mvx.Resolve<ILanguageProcessService>().GetSelectedLanguageBlocking().Code;
                string translation;
                if (_translations.TryGetValue(selectedLanguageCode, out translation) || _translations.TryGetValue(LanguageCode.De, out translation))
                {
                    return translation;
                }
                return null;
            }
        }
    }
}
