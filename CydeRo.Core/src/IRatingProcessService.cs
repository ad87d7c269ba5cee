/*
 * Decides asynchronously whether to show rating UI, sends users to the store or to feedback, and
 * resets the triggers and limits behind that decision.
 */
using System;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IRatingProcessService
    {
        Task ShowRatingUiIfNecessary();

        void RateAppOnStore();
        void GiveFeedback(Action completionHandler);

        void ResetRatingUiTriggers();
        void ResetRatingLimits();
    }
}
