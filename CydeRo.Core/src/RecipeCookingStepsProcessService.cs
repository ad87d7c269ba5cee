/*
 * Prepares cooking-step text for display in three ways. Instruction descriptions are stripped of
 * simple HTML and split into sentences. Ingredients are packed into lines joined by " | " wherever
 * a width check says the line still fits. Sentences are joined with blank lines. Splitting relies
 * on the punctuation service holding exceptions, which the constructor loads from a localized
 * resource and reloads whenever a preferred-language change message arrives. Static helpers build
 * random cooking steps from fixed sample arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeCookingStepsProcessService : IRecipeCookingStepsProcessService
    {
        /// <summary>
        /// Ingredients on one line are joined by space-pipe-space. The localized exception list
        /// uses a bare pipe, held in a separate constant.
        /// </summary>
        private const string IngredientsSeparator = " | ";
        private const char PunctuationPointExceptionListSeparator = '|';

        private readonly IRecipeDetailsProcessService _recipeDetailsProcessService;
        private readonly IPunctuationPointService _punctuationPointService;
        private readonly IStringWidthCalculatorService _stringWidthCalculatorService;

        public RecipeCookingStepsProcessService(
            IMvxMessenger messenger,
            IRecipeDetailsProcessService recipeDetailsProcessService,
            IPunctuationPointService punctuationPointService,
            IStringWidthCalculatorService stringWidthCalculatorService)
        {
            this._recipeDetailsProcessService = recipeDetailsProcessService;
            this._punctuationPointService = punctuationPointService;
            this._stringWidthCalculatorService = stringWidthCalculatorService;

            // Strong has the messenger hold the handler directly rather than through a weak
            // reference. Each language change rebuilds the exception list from that language's
            // resource.
            messenger.Subscribe<NMPreferredLanguageDidChangeMessage>(HandlePreferredLanguageDidChangeMessage, MvxReference.Strong);

            // Runs after the service fields are assigned, because loading the exceptions calls the
            // punctuation service.
            InitializePunctuationPointExceptions();
        }

        public IList<string> GetSentencesFromCookingStepInstructions(IList<CookingStepInstruction> instructions)
        {
            List<string> result = new List<string>();

            // Null or empty input returns an empty list, not null.
            if (instructions != null && instructions.Count > 0)
            {
                foreach (CookingStepInstruction instruction in instructions)
                {
                    // Each description is split on its own, so the end of one instruction always
                    // ends a sentence, and sentences keep the order of the instructions.
                    IList<string> strs = this._punctuationPointService.Split(instruction.Description.StripSimpleHtmlTags());

                    result.AddRange(strs);
                }
            }

            return result;
        }

        public string GetFormattedIngredientsText(int numOfPersonsGuaranteed, int numOfDesiredPersons, IList<Ingredient> ingredients)
        {
            StringBuilder ingredientsStringBuilder = new StringBuilder();

            StringBuilder fittingIngredientsStringBuilder = new StringBuilder();

            if (ingredients != null)
            {
                for (int i = 0; i < ingredients.Count; i++)
                {
                    // A separator is added only when the line already holds text, so every line
                    // starts with an ingredient.
                    string lastAppendFirstPartSeparator = fittingIngredientsStringBuilder.Length > 0 ?
                        IngredientsSeparator :
                        string.Empty;

                    // 1.get the ingredient display text
                    Ingredient ingredient = ingredients[i];
                    // Both person counts are passed through unchanged. This method only arranges
                    // the texts it gets back.
                    string ingredientStr = this._recipeDetailsProcessService.GetIngredientDisplayText(
                        numOfPersonsGuaranteed,
                        numOfDesiredPersons,
                        ingredient);

                    // Worked example: with "A | B" on the line, adding C tries "A | B | C". If
                    // that fails the width check, " | C" is removed, "A | B" is flushed and C
                    // starts the next line, giving "A | B\nC".
                    string lastAppendFirstPart = lastAppendFirstPartSeparator + ingredientStr;

                    // 2.add the ingredient display text, start a new line if it no longer fits
                    fittingIngredientsStringBuilder.Append(lastAppendFirstPart);

                    // calculate the width
                    // the width sum of all collections in fittingIngredientsStringBuilder
                    if (!this._stringWidthCalculatorService
                        .DoesCookingModeIngredientStringFitInALine(fittingIngredientsStringBuilder.ToString()))
                    {
                        // if the current line no longer fits, we need to remove what we've just added
                        fittingIngredientsStringBuilder.Remove(
                            fittingIngredientsStringBuilder.Length - lastAppendFirstPart.Length,
                            lastAppendFirstPart.Length);

                        // A newline goes only between lines, never before the first. If the first
                        // ingredient alone is too wide, the flushed line is empty, nothing is
                        // written, and that ingredient starts the line by itself.
                        if (ingredientsStringBuilder.Length > 0)
                        {
                            ingredientsStringBuilder.Append("\n");
                        }

                        // An ingredient too wide on its own still ends up alone on its line,
                        // because the next ingredient fails the check again and is moved to a new
                        // line.
                        ingredientsStringBuilder.Append(fittingIngredientsStringBuilder);

                        // clear the string builder,
                        fittingIngredientsStringBuilder.Clear();

                        // then add the ingredient display text again
                        fittingIngredientsStringBuilder.Append(ingredientStr);
                    }
                }
            }

            // The last line is never flushed inside the loop, so it is added here. Null or empty
            // ingredients give an empty string.
            if (fittingIngredientsStringBuilder.Length > 0)
            {
                if (ingredientsStringBuilder.Length > 0)
                {
                    ingredientsStringBuilder.Append("\n");
                }

                ingredientsStringBuilder.Append(fittingIngredientsStringBuilder);
            }

            return ingredientsStringBuilder.ToString();
        }

        public string GetFormattedInstructionsText(IList<string> instructions)
        {

            StringBuilder stringBuilder = new StringBuilder(string.Empty);

            // A null list throws from the foreach, and an empty list returns an empty string.
            foreach (string str in instructions)
            {
                // Every sentence, the last included, is followed by two newlines. This leaves a
                // blank line between sentences and a trailing blank line at the end.
                stringBuilder.Append(str + "\n\n");
            }

            return stringBuilder.ToString();
        }

        #region Mock data methods

        /// <summary>
        /// A single Random shared by all the mock helpers, so the values generated depend on the
        /// order of the calls.
        /// </summary>
        private static readonly Random _random = new Random();
        /// <summary>
        /// 8 of the 13 entries are empty or null, so a random pick gives a step an empty or null
        /// image file name more often than not.
        /// </summary>
        private static readonly string[] _mockImages = new[] {
            @"http://cdn-image.myrecipes.com/sites/default/files/styles/4_3_horizontal_-_1200x900/public/skillet-chicken-roasted-potatoes-carrots-ck.jpg?itok=dzdpIO4s",
            @"https://static01.nyt.com/images/2015/08/14/dining/14ROASTEDSALMON/14ROASTEDSALMON-articleLarge.jpg",
            @"https://cdn3.tmbi.com/secure/RMS/attachments/37/300x300/exps25157_FM153592B03_18_12b.jpg",
            @"https://www.ndtv.com/cooks/images/Vegetarian%20Khow%20Suey.jpg",
            @"https://food.fnr.sndimg.com/content/dam/images/food/fullset/2011/4/7/0/TM1C48_super-nachos_s4x3.jpg.rend.hgtvcom.966.725.suffix/1382539863868.jpeg",

            String.Empty, String.Empty, String.Empty, String.Empty,
            null, null, null, null,
        };

        private static readonly string[] _mockUnits = new[] { "kg", "EL", "TL" };
        private static readonly string[] _mockIngredientDesc = new[] { "Pouletschenkel", "Mehl", "Paprika", "Salz", "Bratbutter" };
        /// <summary>
        /// The strings mix dotted abbreviations, numbers ending in a dot, and sentences joined with
        /// no space after the dot. The splitter cuts at every run of dots, so these pieces are
        /// rejoined only where an exception matches.
        /// </summary>
        private static readonly string[] _mockInstructions = new[] {
            @"Pouletschenkel ca. halbieren, Haut abziehen.Pouletschenkel Msp.  usw. bis 10. d.h. s.  N.B. inkl. Art.-Nr. 1. würzen.",
            @"halbieren, Haut abziehen.Pouletschenkel halbieren, Haut abziehen z.B. 1. 2. 3. würzen.Pouletschenkel damit würzen.",
            @"Pouletschenkel damit würzen.Pouletschenkel damit würzen.Pouletschenkel Art.-Nr.damit würzen.Pouletschenkel damit würzen.Pouletschenkel damit würzen.",
            @"Bratbutter im Brattopf heiss werden lassen.Bratbutter im Brattopf heiss werden lassen.Bratbutter im Brattopf heiss werden lassen.",
            @"Pouletteile portionenweise rundum je ca. 5 Min. anbraten."
        };
        public static IList<CookingStep> CreateMockCookingSteps()
        {
            // The loop bounds below are redrawn on every test. The first 10 tests always pass
            // because Next(10, 20) is at least 10, and the test at 19 always fails, so a run makes
            // 10 to 19 steps. In the same way, each step gets 5 to 49 instructions and 1 to 49
            // ingredients.
            IList<CookingStep> mockCookingSteps = new List<CookingStep>();
            // Random count of cooking steps
            for (int i = 0; i < _random.Next(10, 20); i++)
            {
                CookingStep cookingStep = new CookingStep();
                // Each step holds exactly one image, whose file name may be empty or null.
                cookingStep.Images = new List<RecipeImage>() { new RecipeImage() { FileName = _mockImages[_random.Next(_mockImages.Length)] } };
                cookingStep.Instructions = new List<CookingStepInstruction>();
                cookingStep.Ingredients = new List<Ingredient>();

                // Random count of instructions per cooking step
                for (int j = 0; j < _random.Next(5, 50); j++)
                {
                    cookingStep.Instructions.Add(CreateMockInstruction());
                }

                // Random count of ingredients per cooking step
                for (int j = 0; j < _random.Next(1, 50); j++)
                {
                    cookingStep.Ingredients.Add(CreateMockIngredient());
                }
                mockCookingSteps.Add(cookingStep);
            }
            return mockCookingSteps;
        }

        private static CookingStepInstruction CreateMockInstruction()
        {
            return new CookingStepInstruction() { Description = _mockInstructions[_random.Next(_mockInstructions.Length)] };
        }

        private static Ingredient CreateMockIngredient()
        {
            // Amount lies in [0, 1), the unit and description come from the sample arrays, and the
            // suffix is always empty.
            return new Ingredient()
            {
                Amount = (float)_random.NextDouble(),
                Unit = _mockUnits[_random.Next(_mockUnits.Length)],
                Description = _mockIngredientDesc[_random.Next(_mockIngredientDesc.Length)],
                DescriptionSuffix = ""
            };
        }
        #endregion

        /// <summary>
        /// Messenger callback that rebuilds the service's exception list for the newly preferred
        /// language.
        /// </summary>
        private void HandlePreferredLanguageDidChangeMessage(NMPreferredLanguageDidChangeMessage msg)
        {
            this.InitializePunctuationPointExceptions();
        }

        private void InitializePunctuationPointExceptions()
        {
            // The resource text is split on '|', so "ca.|z.B." becomes ["ca.", "z.B."]. Empty
            // parts from doubled or trailing separators are dropped by InitExceptions.
            string localizedExceptionListString = NMResources.GetString("PunctuationPointExceptionList");

            _punctuationPointService.InitExceptions(
                localizedExceptionListString.Split(PunctuationPointExceptionListSeparator));
        }
    }
}
