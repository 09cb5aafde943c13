using System;
namespace PRIVERIO.Client.Common.Enums
{
    /// <summary>
    /// Flags values, so Local | Remote (3) means both caches are used.
    /// </summary>
    [Flags]
    public enum ProviderCacheTypes
    {
        None = 0,
        Local = 0x01,
        Remote = 0x02,
        /// <summary>
        /// The user cache sits under the CacheBasePath set in the registry: both caches are used.
        /// </summary>
        RegistryCachePathUserCacheUnaltered = Local | Remote,
        /// <summary>
        /// The user cache sits under the default data folder: only the local cache is used.
        /// </summary>
        RegistryCachePathUserCacheAltered = Local
    }
}
