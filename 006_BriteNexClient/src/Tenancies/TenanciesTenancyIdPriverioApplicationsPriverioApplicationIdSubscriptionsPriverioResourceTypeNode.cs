using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.Client.Tenancies;
namespace BriteNex.Client.Tenancies;
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypeNode : RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypeNode
{
private readonly InternalBifrostClient _internalClient;
public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypeNode(RequestNode? parent, global::BriteNex.Client.Enums.PriverioResourceType priverioResourceType, InternalBifrostClient internalClient) : base(parent, "priverio-resource-type", priverioResourceType)
{
    _internalClient = internalClient;
}
public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNode this[string PriverioResourceId]
{
    get
    {
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNode(this, PriverioResourceId, _internalClient);
    }
}
}
