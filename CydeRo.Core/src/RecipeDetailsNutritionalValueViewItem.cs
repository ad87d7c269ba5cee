/*
 * Exposes a title string and a value string for four nutrition facts. Each fact is found by its
 * Oid in RecipeDetail.NutritionFacts. Every getter runs the search again on each read; nothing is
 * cached.
 */
using System.Linq;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
	public class RecipeDetailsNutritionalValueViewItem : AbstractRecipeDetailsViewItem
	{
		public RecipeDetailsNutritionalValueViewItem(RecipeDetails recipeDetails) : base(recipeDetails)
		{
		}

		public string KcalTitle
		{
			get
			{
				// Takes the first fact whose Oid equals the kcal Oid; static Equals returns false
				// for a null Oid instead of throwing.
				var kcalFilledItem = RecipeDetail.NutritionFacts.FirstOrDefault(nf => Equals(nf.Oid, NutritionOids.Kcal));

				if (kcalFilledItem != null)
				{
					return kcalFilledItem.Name;
				}

				// A missing fact gives an empty title, while the matching value getter falls back
				// to a placeholder resource instead.
				return string.Empty;
			}
		}

		public string KcalDisplayString
		{
			get
			{
				var kcalFilledItem = RecipeDetail.NutritionFacts.FirstOrDefault(nf => Equals(nf.Oid, NutritionOids.Kcal));

				if (kcalFilledItem != null)
				{
					// Joins the value and unit with one space: value 520 and unit kcal give "520
					// kcal".
					return string.Format($"{kcalFilledItem.Value} {kcalFilledItem.ValueUnit}");
				}

				// Shown when the recipe has no kcal entry.
				return NMResources.GetString("RecipeDetailsNutritionalValueEmptyString");
			}
		}

		public string FatTitle
		{
			get
			{
				// Same lookup as the kcal pair, keyed by the fat Oid.
				var fatFilledItem = RecipeDetail.NutritionFacts.FirstOrDefault(nf => Equals(nf.Oid, NutritionOids.Fat));

				if (fatFilledItem != null)
				{
					return fatFilledItem.Name;
				}

				return string.Empty;
			}
		}

		public string FatDisplayString
		{
			get
			{
				var fatFilledItem = RecipeDetail.NutritionFacts.FirstOrDefault(nf => Equals(nf.Oid, NutritionOids.Fat));

				if (fatFilledItem != null)
				{
					return string.Format($"{fatFilledItem.Value} {fatFilledItem.ValueUnit}");
				}

				return NMResources.GetString("RecipeDetailsNutritionalValueEmptyString");
			}
		}

		public string CarbohydratesTitle
		{
			get
			{
				// Same lookup as the kcal pair, keyed by the carbohydrate Oid.
				var carbohydratesFilledItem = RecipeDetail.NutritionFacts.FirstOrDefault(nf => Equals(nf.Oid, NutritionOids.Carbohydrate));

				if (carbohydratesFilledItem != null)
				{
					return carbohydratesFilledItem.Name;
				}

				return string.Empty;
			}
		}

		public string CarbohydratesDisplayString
		{
			get
			{
				var carbohydratesFilledItem = RecipeDetail.NutritionFacts.FirstOrDefault(nf => Equals(nf.Oid, NutritionOids.Carbohydrate));

				if (carbohydratesFilledItem != null)
				{
					return string.Format($"{carbohydratesFilledItem.Value} {carbohydratesFilledItem.ValueUnit}");
				}

				return NMResources.GetString("RecipeDetailsNutritionalValueEmptyString");
			}
		}

		public string ProteinTitle
		{
			get
			{
				// Same lookup as the kcal pair, keyed by the protein Oid.
				var proteinFilledItem = RecipeDetail.NutritionFacts.FirstOrDefault(nf => Equals(nf.Oid, NutritionOids.Protein));

				if (proteinFilledItem != null)
				{
					return proteinFilledItem.Name;
				}

				return string.Empty;
			}
		}

		public string ProteinDisplayString
		{
			get
			{
				var proteinFilledItem = RecipeDetail.NutritionFacts.FirstOrDefault(nf => Equals(nf.Oid, NutritionOids.Protein));

				if (proteinFilledItem != null)
				{
					return string.Format($"{proteinFilledItem.Value} {proteinFilledItem.ValueUnit}");
				}

				return NMResources.GetString("RecipeDetailsNutritionalValueEmptyString");
			}
		}
	}
}
