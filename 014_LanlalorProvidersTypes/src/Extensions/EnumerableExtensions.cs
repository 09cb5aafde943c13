using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Types.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Starts the function for every item at once and returns the results in item order once
        /// all have finished. The first failure is thrown after all have ended.
        /// </summary>
        public static async Task<TResult[]> ProcessConcurrently<T, TResult>(this IEnumerable<T> items, Func<T, Task<TResult>> func)
        {
            return await Task.WhenAll(items.Select(func));
        }
    }
}
