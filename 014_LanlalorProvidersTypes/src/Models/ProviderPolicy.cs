namespace Lanlalor.Providers.Types.Models
{
    /// <summary>
    /// Everything the core hands over to start a provider session for one application.
    /// </summary>
    public class ProviderPolicy
    {
        public string ApplicationId { get; set; }
        public string ApplicationType { get; set; }
        public string ApplicationTypeName { get; set; }
        public AuthenticationData Authentication { get; set; }
        public BandwidthPolicy BandwidthPolicy { get; set; } = new BandwidthPolicy();
        public ProviderSettings ProviderSettings { get; set; } = new ProviderSettings();
        public DriveCollaborationPolicy DriveCollaborationPolicy { get; set; }
    }
}
