using System.CodeDom.Compiler;

namespace Renrolor.Huginn.Client.Tenancies
{
    /// <summary>Typed operations available at /tenancies/{tenancyId}/priverio.</summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioNode
    {
        /// <summary>Navigate to the Provider sub-path.</summary>
        ITenanciesTenancyIdPriverioProviderNode Provider { get; }
    }
}
