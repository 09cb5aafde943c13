using System.CodeDom.Compiler;

namespace Renrolor.Huginn.Client.Tenancies
{
    /// <summary>Typed operations available at /tenancies/{tenancyId}/priverio/provider.</summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioProviderNode
    {
        /// <summary>Navigate to the Events sub-path.</summary>
        ITenanciesTenancyIdPriverioProviderEventsNode Events { get; }
    }
}
