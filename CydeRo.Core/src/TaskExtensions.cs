/*
 * Task status helpers that return false for a null task instead of throwing.
 */
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public static class TaskExtensions
    {
        public static bool HasInnerException(this Task task)
        {
            if (task != null && task.Exception != null)
            {
                // Task.Exception is an AggregateException, set only for faulted tasks; its
                // InnerException is the first wrapped exception.
                return task.Exception.InnerException != null;
            }

            return false;
        }

        public static bool WasCanceledOrFaulted(this Task task)
        {
            if (task != null)
            {
                return task.IsCanceled || task.IsFaulted;
            }

            return false;
        }
    }
}
