namespace Lanlalor.Providers.Types.Enums
{
    /// <summary>
    /// Unknown is 0 and the rest number upward implicitly, so new members should be appended at the
    /// end to keep values stable.
    /// </summary>
    public enum HttpTelemetryCategory
    {
        Unknown = 0,
        Delta,
        FileContentRead,
        FileContentWrite,
        ListItems,
        ItemMetadataRead,
        ItemMetadataWrite,
        NodeOperation,
        Security,
        Canary,
        CacheContentRead,
        CacheContentWrite,
        CacheNodeOperation,
        SubscribeResource,
        CanaryTeamsFallback,
    }
}
