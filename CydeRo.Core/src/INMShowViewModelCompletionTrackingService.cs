/*
 * Shows a view model through an awaitable Task and lets the shown view model report back, by its
 * type, when showing has completed. The three show overloads differ only in how parameters travel:
 * an MvvmCross bundle, a plain object or a string dictionary.
 */
using System.Collections.Generic;
using QuasaDex.Core.Core;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using System;

namespace CydeRo.Core
{
    public interface INMShowViewModelCompletionTrackingService
    {
        Task ShowViewModelAsync<TViewModel>(IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : NMViewModel;
        Task ShowViewModelAsync<TViewModel>(object parametersValueObject, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : NMViewModel;
        Task ShowViewModelAsync<TViewModel>(IDictionary<string, string> parameterValues, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : NMViewModel;
        /// <summary>
        /// Takes only a Type, so completion is matched to a view model type, not to one particular
        /// show call.
        /// </summary>
        void NotifyShowViewModelHasCompleted(Type viewModelType);
    }
}
