using System;
using System.Linq;
using System.Collections.Generic;
using MvvmCross.Platform;
using System.Threading;
using System.Threading.Tasks;

namespace CydeRo.Core
{
	/// <summary>
	/// An implementation of handling lengthy operations in the background.
	/// </summary>
	public class NMOperationQueueService : INMOperationQueueService
	{
		private const string LogTag = "OPSCHEDULER";

		/// <summary>
		/// Guarded by its own lock; true while the background loop runs, so only one loop drains
		/// the queue at a time.
		/// </summary>
		private bool _isExecutingOperations;
		private PendingOperation _currentlyExecutedOperation;
		private CancellationTokenSource _currentlyExecutedOperationCTS;

		private readonly object _pendingOperationsLock = new object();
		private readonly IList<PendingOperation> _pendingOperations = new List<PendingOperation>();
		/// <summary>
		/// Maps each key to the ids of its queued operations so CancelOperations can find them;
		/// empty keys are removed on dequeue.
		/// </summary>
		private readonly IDictionary<string, IList<Guid>> _operationKeyToPendingOperationIds = new Dictionary<string, IList<Guid>>();
		private readonly object _isExecutingOperationsLock = new object();
		private readonly object _currentlyExecutedOperationLock = new object();

		/// <summary>
		/// Initializes an instance of <see cref="NMOperationQueueService"/>.
		/// </summary>
		public NMOperationQueueService() { }

		/// <summary>
		/// Schedule an asynchronous operation to be executed in the background in the first place available
		/// </summary>
		/// <param name="operationKey">A key associated with the operation.</param>
		/// <param name="operation">The method performing the operation (its cancellation token is passed as parameter for convenience. The function's cancellation token can be used to cancel the operation when main app thread calls the corresponding <see cref="CancelOperations"/>.</param>
		public void ScheduleOperation(string operationKey, Func<CancellationToken, Task> operation)
		{
			lock (_pendingOperationsLock)
			{
				var pendingOperation = new PendingOperation(operationKey, operation);
				_pendingOperations.Add(pendingOperation);

				Mvx.TaggedTrace(LogTag, $"Scheduling operation with Id: {pendingOperation.Id}");

				if (!_operationKeyToPendingOperationIds.ContainsKey(operationKey))
				{
					_operationKeyToPendingOperationIds[operationKey] = new List<Guid>();
				}
				_operationKeyToPendingOperationIds[operationKey].Add(pendingOperation.Id);
			}

			// Not awaited: scheduling returns at once and, if a loop is already draining the
			// queue, it picks up this operation.
			ExecuteOperationsIfNecessary();
		}

		/// <summary>
		/// Execute scheduled operations on a single background thread if there's no currently running operations
		/// </summary>
		private async Task ExecuteOperationsIfNecessary()
		{
			bool shouldExecuteOperations = false;
			lock (_isExecutingOperationsLock)
			{
				if (!_isExecutingOperations)
				{
					_isExecutingOperations = true;
					shouldExecuteOperations = true;
				}
			}

			if (shouldExecuteOperations)
			{
				await Task.Run(async () =>
					   {
						   // Operations run strictly one after another in scheduling order until
						   // the queue is empty.
						   for (var operation = DequeueNextPendingOperation(); operation != null; operation = DequeueNextPendingOperation())
						   {
							   CancellationToken cancellationToken;
							   lock (_currentlyExecutedOperationLock)
							   {
								   _currentlyExecutedOperation = operation;
								   _currentlyExecutedOperationCTS = new CancellationTokenSource();
								   cancellationToken = _currentlyExecutedOperationCTS.Token;
							   }
							   try
							   {
								   // Any exception is only logged, so one failing operation never
								   // stops the ones queued after it.
								   await operation.Operation(cancellationToken);
							   }
							   catch (OperationCanceledException)
							   {
								   Mvx.TaggedTrace(LogTag, $"Currently executing operation with id {operation.Id} cancelled");
							   }
							   catch (Exception ex)
							   {
								   Mvx.TaggedTrace(LogTag, $"Uncaught exception when executing scheduled operation: {ex}");
							   }
							   lock (_currentlyExecutedOperationLock)
							   {
								   _currentlyExecutedOperation = null;
								   _currentlyExecutedOperationCTS = null;
							   }
						   }
					   });
				// Reset only after the loop found the queue empty.
				lock (_isExecutingOperationsLock)
				{
					_isExecutingOperations = false;
				}
				bool hasPendingOperations;
				lock (_pendingOperationsLock)
				{
					hasPendingOperations = _pendingOperations.Count > 0;
				}
				if (hasPendingOperations)
				{
					await ExecuteOperationsIfNecessary();
				}
			}
		}

		/// <summary>
		/// Dequeues the next pending operation. Operations are dequeued in the order in which they were scheduled.
		/// </summary>
		/// <returns>The next pending operation.</returns>
		private PendingOperation DequeueNextPendingOperation()
		{
			lock (_pendingOperationsLock)
			{
				if (_pendingOperations.Count > 0)
				{
					PendingOperation nextOperation = _pendingOperations.First();
					_pendingOperations.RemoveAt(0);

					IList<Guid> pendingOperationIdsWithSameKey;
					if (_operationKeyToPendingOperationIds.TryGetValue(nextOperation.Key, out pendingOperationIdsWithSameKey))
					{
						pendingOperationIdsWithSameKey.Remove(nextOperation.Id);
						if (pendingOperationIdsWithSameKey.Count == 0)
						{
							_operationKeyToPendingOperationIds.Remove(nextOperation.Key);
						}
					}

					Mvx.TaggedTrace(LogTag, $"Dequeing operation with Id: {nextOperation.Id}");

					return nextOperation;
				}

				Mvx.TaggedTrace(LogTag, "Nothing left to deqeue");
				return null;
			}
		}

		/// <summary>
		/// Cancels both all pending operations with a given operation key and the currently executed operation with that key.
		/// </summary>
		/// <param name="operationKey">Operation key.</param>
		public void CancelOperations(string operationKey)
		{
			lock (_pendingOperationsLock)
			{
				IList<Guid> pendingOperationIdsToRemove = null;
				if (_operationKeyToPendingOperationIds.TryGetValue(operationKey, out pendingOperationIdsToRemove))
				{
					// Walks backwards so RemoveAt does not shift entries not yet checked.
					for (int i = _pendingOperations.Count - 1; i >= 0; i--)
					{
						if (pendingOperationIdsToRemove.Contains(_pendingOperations[i].Id))
						{
							_pendingOperations.RemoveAt(i);
						}
					}
					_operationKeyToPendingOperationIds.Remove(operationKey);
				}

				// Taken inside the pending lock, always in this order, so the running operation
				// cannot change while matching its key.
				lock (_currentlyExecutedOperationLock)
				{
					if (_currentlyExecutedOperationCTS != null)
					{
						// If there is a currently executed operation 
						// - for the given key cancel it
						// - for an entirely different key ignore it
						if (string.Equals(_currentlyExecutedOperation.Key, operationKey))
						{
							// Cancellation is cooperative: the operation stops only if it observes
							// the token.
							_currentlyExecutedOperationCTS.Cancel();
							Mvx.TaggedTrace(LogTag, $"Cancelled currently executing operation for key {operationKey}");
						}
						else
						{
							Mvx.TaggedTrace(LogTag, $"Not cancelling currently executing operation with Id {_currentlyExecutedOperation.Id} because it does not belong to key {operationKey}. pendingOperationIdsToRemove {pendingOperationIdsToRemove}");
						}
					}
					else
					{
						Mvx.TaggedTrace(LogTag, "No currently executing operation during cancel");
					}
				}
			}
		}

		private class PendingOperation
		{
			public PendingOperation(string operationKey, Func<CancellationToken, Task> operation)
			{
				Id = Guid.NewGuid();
				Key = operationKey;
				Operation = operation;
			}

			public Guid Id { get; private set; }

			public string Key { get; private set; }

			public Func<CancellationToken, Task> Operation { get; private set; }
		}
	}
}
