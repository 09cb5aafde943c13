/*
 * Adds the "content" path segment and offers no request of its own. Its Live property is the only
 * way on to the live-content GET, and it builds a new child node, with this node as parent, on
 * every access.
 */
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies;

// ========== Request Binder: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentNode ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentNode
{
    private readonly InternalBifrostClient _client;
    /// <summary>
    /// The segment is fixed text; unlike the configuration-id node, no key value is passed to the
    /// base.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "content")
    {
        _client = internalClient;
    }

    /// <summary>the content of an identity configuration</summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNode Live { get { return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNode(this, _client); } }
}
