/*
 * Pairs one ItemList with the layout it is shown in and its position, as read from JSON.
 */
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class ItemListWithLayout
    {
        #region Helper methods

        /// <summary>
        /// Builds a placeholder for a given layout and position, with the fixed name "Custom:
        /// Interim" and an empty interim ItemList whose Oid is -1.
        /// </summary>
        public static ItemListWithLayout CreateInterimListWithLayout(long layoutOid, int position)
        {
            return new ItemListWithLayout
                {
                    LayoutOid = layoutOid,
                    Name = "Custom: Interim",
                    Position = position,
                    ItemList = ItemList.CreateInterimItemList()
                };
        }
        #endregion

        #region Properties

        [JsonProperty(PropertyName = "layoutOID")]
        public long LayoutOid { get; set; }

        [JsonProperty(PropertyName = "layoutName")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "position")]
        public int Position { get; set; }

        [JsonProperty(PropertyName = "itemList")]
        public ItemList ItemList { get; set; }

        #endregion        
    }
}
