/*
 * Retrieves recipe details, optionally preferring a local copy, and fetches and stores details for
 * one or many oids. It derives ingredient, nutrition and sharing text for a desired number of
 * persons. It also shows the person-amount alert and updates recipe notes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRecipeDetailsProcessService
    {
        Task<RecipeDetails> GetRecipeDetails(string oid, bool preferLocalCopy = false);

        /// <summary>
        /// Both fetch overloads default overwrite to false, and the batch form takes any
        /// IEnumerable of oids.
        /// </summary>
        Task SafelyFetchAndStoreRecipeDetails(string oid, bool overwrite = false);
        Task SafelyFetchAndStoreRecipeDetails(IEnumerable<string> oids, bool overwrite = false);

        /// <summary>
        /// Takes the guaranteed and desired person counts as ints with the amount as a float, and
        /// returns a float.
        /// </summary>
        float CalculateAmountBasedOnNumOfPersons(int numOfPersonsGuaranteed, int numOfDesiredPersons, float amount);

        bool HasValidNutritionFacts(IList<NutritionFact> nutritionFacts);
        IList<Ingredient> GetGroupedIngredients(int numOfDesiredPersons, RecipeDetails recipeDetails);

        string GetIngredientsSharingText(int numOfDesiredPersons, RecipeDetails recipeDetails);
        /// <summary>
        /// One display-text overload scales by person counts; the other takes only the ingredient.
        /// </summary>
        string GetIngredientAmountDisplayText(int numOfPersonsGuaranteed, int numOfDesiredPersons, Ingredient item);
        string GetIngredientAmountDisplayText(Ingredient item);
        string GetIngredientDescriptionDisplayText(Ingredient item);
        string GetIngredientDisplayText(int numOfPersonsGuaranteed, int numOfDesiredPersons, Ingredient item);

        /// <summary>
        /// Returns a PersonAmountChangeAlertResult, so callers branch on the outcome after
        /// awaiting.
        /// </summary>
        Task<PersonAmountChangeAlertResult> ShowPersonAmountChangeAlertIfNecessary();

        Task UpdateRecipeNotes(RecipeDetails recipeDetails);
    }
}
