namespace Lanlalor.Providers.Types.Models
{
    /// <summary>
    /// Where the provider's service lives; an empty CustomProviderUrl means the cloud of
    /// AzureEnvironment.
    /// </summary>
    public class ProviderSettings
    {
        public string AzureEnvironment { get; set; }
        public string CustomProviderUrl { get; set; }
        public int PollingDeltaPeriodSeconds { get; set; }
    }
}
