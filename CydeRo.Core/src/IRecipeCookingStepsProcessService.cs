/*
 * Turns cooking step instructions into sentences and formats ingredient and instruction text.
 * Ingredient text takes both guaranteed and desired person counts.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
    public interface IRecipeCookingStepsProcessService
    {
        IList<string> GetSentencesFromCookingStepInstructions(IList<CookingStepInstruction> instructions);

        string GetFormattedIngredientsText(
            int numOfPersonsGuaranteed,
            int numOfDesiredPersons,
            IList<Ingredient> ingredients);

        string GetFormattedInstructionsText(IList<string> instructions);
    }
}
