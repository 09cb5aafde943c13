using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Tenancies;
namespace BriteNex.Client.Tenancies;
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNotificationChannelsNode : RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNotificationChannelsNode
{
private readonly InternalBifrostClient _internalClient;
public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNotificationChannelsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "notification-channels")
{
    _internalClient = internalClient;
}
public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNotificationChannelsNodeRequestBinder Request()
{
    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNotificationChannelsNodeRequestBinder(_internalClient, GetPath());
}
}
