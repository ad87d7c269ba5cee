/*
 * Data model for one titled list of items read from JSON. The listItems array goes through
 * ItemListConverter, which turns each typed entry into a wrapped Recipe, Product or Video.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace CydeRo.Core
{
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedWithFixedConstructorSignature, ImplicitUseTargetFlags.WithMembers)]
    public class ItemList
    {
        #region Helper methods

        /// <summary>
        /// Placeholder list with Oid -1, empty text fields and an empty ListItems list, so callers
        /// can iterate it before real data is loaded.
        /// </summary>
        public static ItemList CreateInterimItemList()
        {
            return new ItemList
                {
                    Oid = -1L,
                    Title = "",
                    Description = string.Empty,
                    ListItems = new List<ListItemWrapper>()
                };
        }

        #endregion

        #region Properties

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "number")]
        public long Oid { get; set; }

        [JsonProperty(PropertyName = "shortDescription")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "listItems")]
        [JsonConverter(typeof(ItemListConverter))]
        public IList<ListItemWrapper> ListItems { get; set; }

        #endregion        
    }
}
