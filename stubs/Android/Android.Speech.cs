// Stand-in for Mono.Android (not served here): Android.Speech.Tts. Plain: there is no speech engine
// here, so the init listener is never called and nothing is spoken; the language set is kept.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Speech.Tts
{
    [Register ("android/speech/tts/TextToSpeech", DoNotGenerateAcw = true)]
    public class TextToSpeech : Java.Lang.Object
    {
        /// <summary>
        /// This stub never calls the listener, unlike Android, where OnInit is called once the
        /// engine has started or failed.
        /// </summary>
        public TextToSpeech (Context context, IOnInitListener listener) { }

        public Java.Util.Locale Language { get; private set; }

        public virtual LanguageAvailableResult IsLanguageAvailable (Java.Util.Locale loc) => LanguageAvailableResult.Available;

        public virtual LanguageAvailableResult SetLanguage (Java.Util.Locale loc)
        {
            Language = loc;
            return LanguageAvailableResult.Available;
        }

        /// <summary>
        /// Nothing is spoken in this stub and Success always comes back, unlike Android, where the
        /// result depends on the engine.
        /// </summary>
        public virtual OperationResult Speak (string text, [GeneratedEnum] QueueMode queueMode, Bundle @params, string utteranceId) => OperationResult.Success;
        public virtual OperationResult Speak (string text, [GeneratedEnum] QueueMode queueMode, IDictionary<string, string> @params) => OperationResult.Success;
        public virtual OperationResult Stop () => OperationResult.Success;

        [Register ("android/speech/tts/TextToSpeech$OnInitListener", "", "Android.Speech.Tts.TextToSpeech/IOnInitListenerInvoker")]
        public interface IOnInitListener : IJavaObject
        {
            void OnInit ([GeneratedEnum] OperationResult status);
        }
    }

    public enum LanguageAvailableResult
    {
        NotSupported = -2,
        MissingData = -1,
        Available = 0,
        CountryAvailable = 1,
        CountryVarAvailable = 2,
    }

    public enum OperationResult
    {
        Stopped = -2,
        Error = -1,
        Success = 0,
    }

    public enum QueueMode
    {
        Flush = 0,
        Add = 1,
    }
}
