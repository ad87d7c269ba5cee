/*
 * JSON model of a named favorites list, mapping lower-case id, name, description and recipes keys
 * onto its properties via Newtonsoft.Json.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CydeRo.Core
{
	public class RecipeFavoritesList
	{
		[JsonProperty(PropertyName = "id")]
		public long Id { get; set; }

		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "description")]
		public string Description { get; set; }

		[JsonProperty(PropertyName = "recipes")]
		public IList<Recipe> Recipes { get; set; }
	}
}
