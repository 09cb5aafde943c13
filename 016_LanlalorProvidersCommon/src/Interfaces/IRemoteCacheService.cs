/*
 * Declares remote storage for cache items, reached through an HttpClientWrapper for a drive
 * context. Items are listed as id and name pairs, looked up by name, created by name, and read,
 * written or deleted by id. The nullable results mark lookups or creations that found or made
 * nothing.
 */
using Lanlalor.Providers.Types;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Common.Interfaces
{
    public interface IRemoteCacheService
    {
        Task<Stream?> GetCacheItemContentById(CloudDriveContext context, HttpClientWrapper graphClient, string itemId);
        Task<string?> GetCacheItemIdByName(CloudDriveContext context, HttpClientWrapper graphClient, string itemName);
        Task<IEnumerable<(string id, string name)>> GetCacheItems(CloudDriveContext context, HttpClientWrapper graphClient);
        Task<string?> CreateCacheItem(CloudDriveContext context, HttpClientWrapper graphClient, string itemName);
        /// <summary>
        /// Content writes report success as a bool. Deletes return no result.
        /// </summary>
        Task<bool> UpdateCacheItemContentById(CloudDriveContext context, HttpClientWrapper graphClient, string itemId, Stream content);
        Task DeleteCacheItemById(CloudDriveContext context, HttpClientWrapper graphClient, string itemId);
    }
}
