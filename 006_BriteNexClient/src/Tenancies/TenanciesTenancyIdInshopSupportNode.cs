/*
 * Intermediate step for tenancies/{tenancyId}/inshop/support with no Request() of its own; it only
 * hands its client to the logs node, whose binder can POST a support log batch.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Path node for tenancies/{tenancyId}/inshop/support.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopSupportNode 
    : RequestNode, ITenanciesTenancyIdInshopSupportNode
{
    /// <summary>
    /// Held only to pass to the logs child, since this node builds no requests itself.
    /// </summary>
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdInshopSupportNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "support")
    {
        _internalClient = internalClient;
    }

    /// <summary>
    /// Path node for tenancies/{tenancyId}/inshop/support/logs.
    /// </summary>
    public ITenanciesTenancyIdInshopSupportLogsNode Logs => new TenanciesTenancyIdInshopSupportLogsNode(this, _internalClient);
}
