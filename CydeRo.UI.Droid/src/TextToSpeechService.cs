/*
 * Speaks text through Android TextToSpeech. It uses the app's preferred language when the engine
 * reports it as available, and otherwise the device default locale. The language is set when the
 * engine calls OnInit and again on each preferred-language change message. Each Speak call flushes
 * anything still queued or being spoken.
 */
using Android.Content;
using Android.OS;
using Android.Speech.Tts;
using Java.Lang;
using Java.Util;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Resources.Core;
using QuasaDex.Resources.Core.I18n;
using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Derives from Java.Lang.Object so it can be passed to TextToSpeech as the Java-side init
    /// listener.
    /// </summary>
    public class TextToSpeechService : Object, ITextToSpeechService, TextToSpeech.IOnInitListener
    {
        private readonly INMStringsService _stringsService;
        private readonly TextToSpeech _tts;

        public TextToSpeechService(IMvxMessenger messenger, INMStringsService stringsService)
        {
            _stringsService = stringsService;

            messenger.Subscribe<NMPreferredLanguageDidChangeMessage>(HandlePreferredLanguageDidChangeMessage, MvxReference.Strong);
            // The engine starts asynchronously and later calls OnInit on this instance.
            _tts = new TextToSpeech(Context, this);
        }

        private void HandlePreferredLanguageDidChangeMessage(NMPreferredLanguageDidChangeMessage msg)
        {
            InitializeLanguageBasedOnPreferredLanguage();
        }

        private void InitializeLanguageBasedOnPreferredLanguage()
        {
            // Only the exact Available result counts. For example, "de-DE" on an engine that also
            // supports that country returns a country-level result, not Available, and falls back
            // to the default locale.
            if (_stringsService.PreferredLanguage != null && _tts.IsLanguageAvailable(Locale.ForLanguageTag(_stringsService.PreferredLanguage)) == LanguageAvailableResult.Available)
            {
                _tts.SetLanguage(Locale.ForLanguageTag(_stringsService.PreferredLanguage));
            }
            else
            {
                _tts.SetLanguage(Locale.Default);
            }
        }
        Context Context => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;

        /// <summary>
        /// Sets the language whatever status is passed, including a failed initialization.
        /// </summary>
        public void OnInit(OperationResult status)
        {
            InitializeLanguageBasedOnPreferredLanguage();
        }

        public void Speak(string text)
        {
            // On API 21 and later, the overload with a params bundle and utterance id is used,
            // both passed as null.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                _tts.Speak(text, QueueMode.Flush, null, null);
            }
            else
            {
                _tts.Speak(text, QueueMode.Flush, null);
            }
        }

        public void Stop()
        {
            _tts.Stop();
        }
    }
}
