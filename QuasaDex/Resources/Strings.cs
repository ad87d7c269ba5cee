using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.UI;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using QuasaDex.Resources.Core.I18n;

namespace QuasaDex.Resources.Core.I18n
{
    public interface INMStringsService
    {
        /// <summary>
        /// The lowercase code of the language the texts are shown in, e.g. "de"; null until the
        /// app sets it. Setting another language publishes NMPreferredLanguageDidChangeMessage.
        /// </summary>
        string PreferredLanguage { get; set; }

        /// <summary>
        /// The text for the key in the preferred language; the key itself when there is none.
        /// </summary>
        string GetString(string key);

        /// <summary>
        /// The colour of that name; an unknown name throws KeyNotFoundException.
        /// </summary>
        MvxColor GetColor(string name);
    }

    public interface INMLocaleService
    {
        /// <summary>
        /// The two-letter code of the device's language, e.g. "fr".
        /// </summary>
        string LanguageCode { get; }
    }

    public class NMLocaleService : INMLocaleService
    {
        public string LanguageCode => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    }

    /// <summary>
    /// The texts ship with the app as embedded resources named *.Strings.&lt;language&gt;.json
    /// (e.g. CydeRo.Core.Strings.de.json), each a flat JSON object of key to text; the colours as
    /// *.Strings.colors.json, name to "#RRGGBB" or "#AARRGGBB". They are looked up in the loaded
    /// assemblies; files of the same name in several assemblies are merged.
    /// </summary>
    public class NMStringsService : INMStringsService
    {
        private const string ColorsTableName = "colors";

        private readonly IMvxMessenger _messenger;
        private readonly Dictionary<string, IDictionary<string, string>> _tables = new Dictionary<string, IDictionary<string, string>>();
        private string _preferredLanguage;

        public NMStringsService(IMvxMessenger messenger)
        {
            _messenger = messenger;
        }

        public string PreferredLanguage
        {
            get => _preferredLanguage;
            set
            {
                if (value == _preferredLanguage)
                {
                    return;
                }
                _preferredLanguage = value;
                _messenger?.Publish(new NMPreferredLanguageDidChangeMessage(this));
            }
        }

        public string GetString(string key)
        {
            var language = _preferredLanguage;
            return language != null && key != null && GetTable(language).TryGetValue(key, out var text) ? text : key;
        }

        public MvxColor GetColor(string name)
        {
            if (!GetTable(ColorsTableName).TryGetValue(name, out var hex))
            {
                throw new KeyNotFoundException("No colour named " + name);
            }
            var argb = Convert.ToUInt32(hex.TrimStart('#'), 16);
            // Six hex digits carry no alpha: the colour is opaque.
            return new MvxColor((int)(hex.Length == 7 ? argb | 0xFF000000 : argb));
        }

        /// <summary>
        /// A table is kept once found; while none is found, later calls look again.
        /// </summary>
        private IDictionary<string, string> GetTable(string name)
        {
            lock (_tables)
            {
                if (_tables.TryGetValue(name, out var table))
                {
                    return table;
                }
                table = LoadTable(name);
                if (table.Count > 0)
                {
                    _tables[name] = table;
                }
                return table;
            }
        }

        private static IDictionary<string, string> LoadTable(string name)
        {
            var suffix = ".Strings." + name + ".json";
            var table = new Dictionary<string, string>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                foreach (var resourceName in assembly.GetManifestResourceNames().Where(n => n.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)))
                {
                    using (var reader = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
                    {
                        foreach (var entry in JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd()))
                        {
                            table[entry.Key] = entry.Value;
                        }
                    }
                }
            }
            return table;
        }
    }
}

namespace QuasaDex.Resources.Core
{
    public class NMPreferredLanguageDidChangeMessage : MvxMessage
    {
        public NMPreferredLanguageDidChangeMessage(object sender) : base(sender)
        {
        }
    }

    /// <summary>
    /// The app's texts and colours, through the registered INMStringsService.
    /// </summary>
    public static class NMResources
    {
        public static string GetString(string key) => Mvx.Resolve<INMStringsService>().GetString(key);

        public static MvxColor GetColor(string name) => Mvx.Resolve<INMStringsService>().GetColor(name);
    }
}
