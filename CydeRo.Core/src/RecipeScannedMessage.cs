/*
 * Carries the results of one scan through the MvvmCross messenger to its subscribers, such as
 * RecipeScanProcessService.
 */
using System.Collections.Generic;
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public class RecipeScannedMessage : MvxMessage
    {
        public RecipeScannedMessage(object sender, IList<RecipeScanResult> recipeScanResults)
            : base(sender)
        {
            RecipeScanResults = recipeScanResults;
        }

        public IList<RecipeScanResult> RecipeScanResults { get; private set; }
    }
}
