using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using SQLite;

namespace QuasaDex.Data.Sqlite
{
    /// <summary>
    /// Marks a property whose type SQLite cannot store. The database leaves the property out of
    /// the table's own columns and keeps it, converted to text by the converter, in the object's
    /// NMHookedValues column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NMHookConverterAttribute : IgnoreAttribute
    {
        public NMHookConverterAttribute(Type converterType)
        {
            ConverterType = converterType;
        }

        /// <summary>
        /// An INMHookConverter with a public parameterless constructor.
        /// </summary>
        public Type ConverterType { get; }
    }

    public interface INMHookConverter
    {
        string ToText(object value, Type valueType);

        object FromText(string text, Type valueType);
    }

    /// <summary>
    /// Stores the value as its JSON.
    /// </summary>
    public class NMJsonHookConverter : INMHookConverter
    {
        public string ToText(object value, Type valueType) => JsonConvert.SerializeObject(value);

        public object FromText(string text, Type valueType) => JsonConvert.DeserializeObject(text, valueType);
    }

    /// <summary>
    /// Base of the objects stored in the database.
    /// </summary>
    public abstract class NMDatabaseObject
    {
        private static readonly object DateLock = new object();
        private static DateTime lastDate = DateTime.MinValue;

        /// <summary>
        /// The current UTC time, or a tick past the last value returned, so objects keyed by their
        /// creation time never share a key.
        /// </summary>
        protected static DateTime NextUniqueDate()
        {
            lock (DateLock)
            {
                var now = DateTime.UtcNow;
                lastDate = now > lastDate ? now : lastDate.AddTicks(1);
                return lastDate;
            }
        }

        /// <summary>
        /// The hooked properties of this object as one JSON object of property name to converted
        /// text; null when the type has none. SQLite reads and writes it as an ordinary column.
        /// </summary>
        [JsonIgnore]
        public string NMHookedValues
        {
            get
            {
                var hookedProperties = GetHookedProperties();
                if (hookedProperties.Count == 0)
                {
                    return null;
                }
                var texts = new Dictionary<string, string>();
                foreach (var (property, converter) in hookedProperties)
                {
                    var value = property.GetValue(this);
                    texts[property.Name] = value == null ? null : converter.ToText(value, property.PropertyType);
                }
                return JsonConvert.SerializeObject(texts);
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                var texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(value);
                foreach (var (property, converter) in GetHookedProperties())
                {
                    if (texts.TryGetValue(property.Name, out var text))
                    {
                        property.SetValue(this, text == null ? null : converter.FromText(text, property.PropertyType));
                    }
                }
            }
        }

        private IList<(PropertyInfo, INMHookConverter)> GetHookedProperties()
        {
            return GetType().GetProperties()
                .Select(p => (Property: p, Attribute: p.GetCustomAttribute<NMHookConverterAttribute>()))
                .Where(p => p.Attribute != null)
                .Select(p => (p.Property, (INMHookConverter)Activator.CreateInstance(p.Attribute.ConverterType)))
                .ToList();
        }
    }
}
