using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Node interface for endpoints at 'applications'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdApplicationsNode
{
    /// <summary>
    /// Access items by key.
    /// </summary>
    ITenanciesTenancyIdApplicationsApplicationIdNode this[Guid ApplicationId]
    {
        get;
    }

    /// <summary>
    /// Request builder for this node.
    /// </summary>
    ITenanciesTenancyIdApplicationsNodeRequestBinder Request();
}
