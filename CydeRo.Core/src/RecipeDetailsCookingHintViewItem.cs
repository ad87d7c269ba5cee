/*
 * Builds one hint line: a resource bullet character, two spaces, then an optional title and the
 * hint text.
 */
using System;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class RecipeDetailsCookingHintViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsCookingHintViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
		}

		public string Title { get; set; }

		public string HintText { get; set; }

		public string DescriptionDisplayString => NMResources.GetString("RecipeDetailsBulletPointChar") + "  " + DescriptionDisplayStringWithoutPointChar;

		/// <summary>
		/// A null or whitespace title is dropped with its trailing space: title "Tip" and text
		/// "Stir" give "Tip Stir", no title gives "Stir".
		/// </summary>
		public string DescriptionDisplayStringWithoutPointChar => (!String.IsNullOrWhiteSpace(Title) ? Title + " " : String.Empty) + HintText;
	}
}
