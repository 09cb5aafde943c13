using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Path node for tenancies/{tenancyId}/inshop/support/logs.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopSupportLogsNode 
    : RequestNode, ITenanciesTenancyIdInshopSupportLogsNode
{
    /// <summary>
    /// Only read, when Request is called.
    /// </summary>
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdInshopSupportLogsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "logs")
    {
        _internalClient = internalClient;
    }

    /// <summary>
    /// Create the binder that will generate the request.
    /// </summary>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSupportLogsNodeRequestBinder Request()
    {
        // Each call builds a new binder for the logs path.
        return new TenanciesTenancyIdInshopSupportLogsNodeRequestBinder(_internalClient, this.GetPath());
    }
}
