/*
 * Schedules async operations under a string key and cancels them by key. Each operation receives a
 * CancellationToken, which is how cancelling a key can reach work already running.
 */
namespace CydeRo.Core {
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public interface INMOperationQueueService {
        void ScheduleOperation(string operationKey, Func<CancellationToken, Task> operation);
        void CancelOperations(string operationKey);
    }
}
