/*
 * A recipe list item that doubles as a JSON model and a SQLite row. Json.NET fills it from
 * lowercase keys, Id is the SQLite primary key, and CreateInterimRecipe builds a blank instance
 * with non-null strings and an empty image list. The favorite flag and favorite timestamp sit next
 * to the data that comes from JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using QuasaDex.Data.Sqlite;
using SQLite;

namespace CydeRo.Core
{
    public class Recipe : ListItem
    {
        public Recipe()
        {
        }

        /// <summary>
        /// Sets every string to empty, the image list to an empty list, both times to 0, and both
        /// flags to false. CanAccessRecipeDetails stays false and DetailsHint stays null because
        /// they are not set here.
        /// </summary>
        public static Recipe CreateInterimRecipe()
        {
            return new Recipe
            {
                Id = string.Empty,
                Name = string.Empty,
                ShortDescription = string.Empty,
                RecipeImages = new List<RecipeImage>(),
                CookingTimeActiveInMinutes = 0,
                CookingTimeTotalInMinutes = 0,
                IsVegetarian = false,
                IsFavorite = false,
                DateRecipeMarkedFavorite = default(DateTime)
            };
        }

        /// <summary>
        /// This one property is both the JSON "id" key and the SQLite primary key. Changing its
        /// type or name affects both deserialization and storage.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        [PrimaryKey]
        public virtual string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "shortDescription")]
        public string ShortDescription { get; set; }

        /// <summary>
        /// Images use a custom converter hook attribute instead of Json.NET's default list
        /// handling.
        /// </summary>
        [JsonProperty(PropertyName = "bilder")]
        [NMHookConverter(typeof(NMJsonHookConverter))]
        public IList<RecipeImage> RecipeImages { get; set; }

        [JsonProperty(PropertyName = "detailsActive")]
        public bool CanAccessRecipeDetails { get; set; }

        [JsonProperty(PropertyName = "detailsHint")]
        public string DetailsHint { get; set; }

        [JsonProperty(PropertyName = "time")]
        public int CookingTimeActiveInMinutes { get; set; }

        [JsonProperty(PropertyName = "fullTime")]
        public int CookingTimeTotalInMinutes { get; set; }

        [JsonProperty(PropertyName = "vegetarianRecipe")]
        public bool IsVegetarian { get; set; }

        /// <summary>
        /// This property has no JsonProperty attribute. Json.NET therefore reads and writes it
        /// under its own name "IsFavorite".
        /// </summary>
        public bool IsFavorite { get; set; }

        /// <summary>
        /// DateTime cannot be null. Ignore skips a JSON null, so the value stays default(DateTime),
        /// which is DateTime.MinValue. IsoDateTimeConverter reads and writes the timestamp as an
        /// ISO 8601 string.
        /// </summary>
        [JsonProperty(PropertyName = "timestamp", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime DateRecipeMarkedFavorite { get; set; }
    }
}
