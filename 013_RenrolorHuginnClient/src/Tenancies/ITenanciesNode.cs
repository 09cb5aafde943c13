using System.CodeDom.Compiler;

namespace Renrolor.Huginn.Client.Tenancies
{
    /// <summary>Typed operations available at /tenancies.</summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesNode
    {
        /// <summary>Navigate to /tenancies/{tenancyId}.</summary>
        ITenanciesTenancyIdNode this[Guid TenancyId] { get; }
    }
}
