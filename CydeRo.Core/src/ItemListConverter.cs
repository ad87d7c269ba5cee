/*
 * Reads a JSON array of typed list entries into ListItemWrapper objects. Each element's "type"
 * picks which interim item to create, and its "info" object is populated into that item. Entries
 * without a type, or with missing or empty info, are skipped, while an unknown type aborts the
 * whole read with an exception. Writing hands the list back to the serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    public class ItemListConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof (IList<ListItemWrapper>));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jArray = JArray.Load(reader);

            var wrapperList = new List<ListItemWrapper>();
            // Every array element must be a JSON object; the cast throws for any other token, such
            // as a bare number.
            foreach (var item in jArray.Cast<JObject>())
            {
                ListItemWrapper wrapper;
                if (TryConvertToListItemWrapper(item, serializer, out wrapper))
                {
                    wrapperList.Add(wrapper);
                }
            }
            
            return wrapperList;
        }

        private bool TryConvertToListItemWrapper(JObject item, JsonSerializer serializer, out ListItemWrapper result)
        {
            result = null;

            // Both keys are required. The order key is optional and defaults to 1, so an entry
            // {"type":"Video","info":{...}} gets Order 1.
            if (item.ContainsKey("type") && item.ContainsKey("info"))
            {
                string itemType = (string) item["type"];
                JToken infoToken = item["info"];
                ListItem listItem;
                if (TryConvertToListItem(infoToken, itemType, serializer, out listItem))
                {
                    result = new ListItemWrapper
                        {
                            Order = item.ContainsKey("order") ? (int) item["order"] : 1,
                            Type = itemType,
                            ListItem = listItem
                        };
                    return true;
                }
            }
            return false;
        }

        private bool TryConvertToListItem(JToken listItemInfoObject, string listItemType, JsonSerializer serializer, out ListItem result)
        {
            result = null;

            // A JSON null or an empty object or array has no values, so that entry is dropped
            // rather than populated. The type match is case-sensitive.
            if (listItemInfoObject != null && listItemInfoObject.HasValues)
            {
                switch (listItemType)
                {
                    case "Recipe":
                        result = Recipe.CreateInterimRecipe();
                        break;
                    case "Product":
                        result = Product.CreateInterimProduct();
                        break;
                    case "Video":
                        result = Video.CreateInterimVideo();
                        break;
                    default:
                        // A missing or null type string also ends here, since it matches no case.
                        throw new NMException("Unknown ListItemType: " + listItemType);
                }
            
                // Populate overwrites only the fields present in info, so a field absent there
                // keeps its interim default; for example, a Product with no id keeps Id -1.
                serializer.Populate(listItemInfoObject.CreateReader(), result);
                return true;
            }

            return false;
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
