using System;
using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.Client.Tenancies;
namespace BriteNex.Client.Tenancies;
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNode : RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNode
{
private readonly InternalBifrostClient _internalClient;
public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNode(RequestNode? parent, string priverioResourceId, InternalBifrostClient internalClient) : base(parent, "priverio-resource-id", priverioResourceId)
{
    _internalClient = internalClient;
}
public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdPriverioSubscriptionIdNode this[Guid PriverioSubscriptionId]
{
    get
    {
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdPriverioSubscriptionIdNode(this, PriverioSubscriptionId, _internalClient);
    }
}
public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNodeRequestBinder Request()
{
    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNodeRequestBinder(_internalClient, GetPath());
}
}
