using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request node for the TenanciesTenancyIdPriverioNode endpoint.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioNode : RequestNode, ITenanciesTenancyIdPriverioNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdPriverioNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "priverio")
    {
        _internalClient = internalClient;
    }

    public ITenanciesTenancyIdPriverioApplicationsNode Applications => new TenanciesTenancyIdPriverioApplicationsNode(this, _internalClient);

    public ITenanciesTenancyIdPriverioLicensesNode Licenses => new TenanciesTenancyIdPriverioLicensesNode(this, _internalClient);

    public ITenanciesTenancyIdPriverioPoliciesNode Policies => new TenanciesTenancyIdPriverioPoliciesNode(this, _internalClient);
}
