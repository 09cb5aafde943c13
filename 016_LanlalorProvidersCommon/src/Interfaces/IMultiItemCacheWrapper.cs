/*
 * Declares a keyed cache of values derived from one base type. Writes can be held until Flush,
 * which RequiresFlush signals, or flushed at once with autoFlush. Reads go through TryGetItem or
 * Retrieve.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Common.Interfaces
{
    public interface IMultiItemCacheWrapper<TValue> where TValue : class
    {
        bool IsValid { get; }
        bool RequiresFlush { get; }

        bool TryGetItem<T>(string key, out T value) where T : TValue;
        T Retrieve<T>(string key) where T : TValue;
        /// <summary>
        /// AddOrUpdateItem returns the stored value typed as TValue.
        /// </summary>
        Task<TValue> AddOrUpdateItem<T>(string key, T value, bool autoFlush = false) where T : TValue;
        /// <summary>
        /// TryRemoveItem reports whether a key was removed, and can flush right away.
        /// </summary>
        Task<bool> TryRemoveItem(string key, bool autoFlush = false);
        Task<bool> Flush();
        ICollection<string> GetKeys();
        bool HasKeys();
        bool ContainsKey(string key);
        Task Purge();
    }
}
