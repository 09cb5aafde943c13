using System.Threading.Tasks;

namespace Lanlalor.Providers.Types.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Blocks until the task ends; a failure is rethrown as its own exception, not wrapped in an
        /// AggregateException.
        /// </summary>
        public static void WaitForCompletion(this Task task)
        {
            task.GetAwaiter().GetResult();
        }

        public static T WaitForCompletion<T>(this Task<T> task)
        {
            return task.GetAwaiter().GetResult();
        }
    }
}
