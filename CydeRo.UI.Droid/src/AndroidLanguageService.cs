/*
 * Builds an Android Context whose resources use the language the user picked, as reported by the
 * injected language process service. The selected language's code is lowercased into a Java Locale
 * and made the JVM default. The locale is then applied in one of two ways depending on API level:
 * on newer devices a new configuration context is returned, and on older ones the existing
 * resources' configuration is changed in place.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using CydeRo.Core;
using Java.Util;

namespace CydeRo.UI.Droid
{
    public class AndroidLanguageService : IAndroidLanguageService
    {
        private readonly ILanguageProcessService _languageProcessService;

        public AndroidLanguageService(ILanguageProcessService languageProcessService)
        {
            _languageProcessService = languageProcessService;
        }

        public async Task<Context> GetContextWithLocaleSet(Context context)
        {
            //Remember this is Xamarin, rather than native Android code
            //that's why we use a Java.Util.Locale for very specific
            //Android based requirements here...
            var locale = new Locale((await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false)).Code.ToString().ToLower());
            // This sets the process-wide default, so it affects every later Locale.Default lookup
            // and not only the returned context.
            Locale.Default = locale;
            var resources = context.Resources;
            var config = context.Resources.Configuration;

            // Above JellyBeanMr1 (API 17) the configuration goes into a new context, and callers
            // must use that context instead of the one passed in. On older versions the original
            // context's resources are updated in place and the same context is returned.
            if (Build.VERSION.SdkInt > BuildVersionCodes.JellyBeanMr1)
            {
                config.SetLocale(locale);
                //this is Android 7.0, AKA Nougat.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    Locale.SetDefault(Locale.Category.Display, locale);
                }

                return context.CreateConfigurationContext(config);
            }
            else
            {
                config.Locale = locale;
                resources.UpdateConfiguration(config, resources.DisplayMetrics);
                return context;
            }
        }
    }
}
