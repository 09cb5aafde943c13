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
        Remote = 0x02
    }
}
