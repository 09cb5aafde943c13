/*
 * Combinable cache locations: None is 0, and Local | Remote is 3.
 */
using System;

namespace PRIVERIO.Client.CommonServices.Enums
{
    [Flags]
    public enum ProviderCacheTypes
    {
        None = 0,
        Local = 1 << 0,
        Remote = 1 << 1,
    }
}
