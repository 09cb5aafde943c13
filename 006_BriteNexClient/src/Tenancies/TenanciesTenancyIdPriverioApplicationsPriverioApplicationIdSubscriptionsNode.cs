using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.Client.Tenancies;
namespace BriteNex.Client.Tenancies;
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNode : RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNode
{
private readonly InternalBifrostClient _internalClient;
public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "subscriptions")
{
    _internalClient = internalClient;
}
public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypeNode this[PriverioResourceType PriverioResourceType]
{
    get
    {
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypeNode(this, PriverioResourceType, _internalClient);
    }
}
public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodeRequestBinder Request()
{
    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodeRequestBinder(_internalClient, GetPath());
}
}
