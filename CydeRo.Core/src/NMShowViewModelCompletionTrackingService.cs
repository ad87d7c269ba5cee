/*
 * Turns MvvmCross view model navigation into awaitable tasks. Each ShowViewModelAsync overload
 * registers a TaskCompletionSource under the target view model type, issues the ordinary
 * ShowViewModel call and returns that source's task. The task completes once
 * NotifyShowViewModelHasCompleted is called for the same type. A shared dictionary, guarded by a
 * lock on itself, holds the pending entries.
 */
using System;
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;
using System.Collections.Generic;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    public class NMShowViewModelCompletionTrackingService : MvxNavigatingObject, INMShowViewModelCompletionTrackingService
    {
        /// <summary>
        /// Holds at most one pending source per view model type. A second show of the same type
        /// replaces the first entry, and a later notification completes only the replacing task.
        /// </summary>
        private readonly IDictionary<Type, TaskCompletionSource<bool>> _trackedShowViewModelInvocations = new Dictionary<Type, TaskCompletionSource<bool>>();
        
        #region INMShowViewModelCompletionTrackingService
        
        public Task ShowViewModelAsync<TViewModel>
        (
            IMvxBundle parameterBundle = null, 
            IMvxBundle presentationBundle = null, 
            MvxRequestedBy requestedBy = null
        ) where TViewModel : NMViewModel
        {	        
	        return TrackShowViewModelForViewModelType<TViewModel>(() => ShowViewModel<TViewModel>(parameterBundle, presentationBundle, requestedBy));
        }
	    
        public Task ShowViewModelAsync<TViewModel>
        (
            object parametersValueObject, 
            IMvxBundle presentationBundle = null, 
            MvxRequestedBy requestedBy = null
        ) where TViewModel : NMViewModel
        {
	        return TrackShowViewModelForViewModelType<TViewModel>(() => ShowViewModel<TViewModel>(parametersValueObject, presentationBundle, requestedBy));
        }
	    
        public Task ShowViewModelAsync<TViewModel>
        (
            IDictionary<string, string> parameterValues, 
            IMvxBundle presentationBundle = null, 
            MvxRequestedBy requestedBy = null
        ) where TViewModel : NMViewModel
        {
	        return TrackShowViewModelForViewModelType<TViewModel>(() => ShowViewModel<TViewModel>(parameterValues, presentationBundle, requestedBy));
        }
		
		#endregion
        
        #region Helper
	    
        private Task TrackShowViewModelForViewModelType<TViewModel>(Action closureIncludingShowViewModelInvocation) where TViewModel : NMViewModel
        {
	        lock (_trackedShowViewModelInvocations)
	        {
		        var taskCompletionSource = new TaskCompletionSource<bool>();
		        
		        // The source is stored before the show call, so a completion notified during the
		        // show on this thread finds it; the lock is re-entrant for the same thread.
		        _trackedShowViewModelInvocations[typeof(TViewModel)] = taskCompletionSource;
		        
		        closureIncludingShowViewModelInvocation();
		        
		        return taskCompletionSource.Task;
	        }
        }
        
        #endregion
        
        public void NotifyShowViewModelHasCompleted(Type viewModelType)
        {
	        lock (_trackedShowViewModelInvocations)
	        {
		        if (_trackedShowViewModelInvocations.TryGetValue(viewModelType, out TaskCompletionSource<bool> taskCompletionSource))
		        {
			        // The task always completes with true. Removing the entry afterwards means a
			        // repeated notification finds nothing and is ignored, as is a notification for
			        // an untracked type.
			        taskCompletionSource.SetResult(true);
			        
			        _trackedShowViewModelInvocations.Remove(viewModelType);
		        }
	        }
        }
    }
}
