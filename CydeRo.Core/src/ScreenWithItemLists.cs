/*
 * A screen of layouts read from JSON, where each layout holds one ItemListWithLayout.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CydeRo.Core
{
    public class ScreenWithItemLists
    {
        #region Helper methods

        /// <summary>
        /// Placeholder screen with Oid -1, the name "Custom: Interim" and no layouts, so Content
        /// can be iterated at once.
        /// </summary>
        public static ScreenWithItemLists CreateInterimScreenWithItemLists()
        {
            return new ScreenWithItemLists
                {
                    Oid = -1L,
                    Name = "Custom: Interim",
                    Content = new List<ItemListWithLayout>()
                };
        }

        #endregion

        #region Properties

        [JsonProperty(PropertyName = "screenOID")]
        public long Oid { get; set; }

        [JsonProperty(PropertyName = "screenName")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "layouts")]
        public IList<ItemListWithLayout> Content { get; set; }

        #endregion        
    }
}
