/*
 * Exposes one cooking-step instruction to the view, created only through Create, together with a
 * localized closing text looked up from resources.
 */
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeCookingStepInstructionViewItem : ViewItem
    {
        public static RecipeCookingStepInstructionViewItem Create(string instructionText)
        {
            return new RecipeCookingStepInstructionViewItem { InstructionText = instructionText };
        }

        public bool IsLast { get; set; }
        public string InstructionText { get; private set; }

        public string BonAppetitText
        {
            get
            {
                // Looked up again on every read, so it follows the current resource strings.
                return NMResources.GetString("BonAppetitText");
            }
        }
    }
}
