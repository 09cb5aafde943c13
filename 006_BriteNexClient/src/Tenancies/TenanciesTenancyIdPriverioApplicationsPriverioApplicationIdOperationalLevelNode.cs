using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Tenancies;
namespace BriteNex.Client.Tenancies;
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNode : RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNode
{
private readonly InternalBifrostClient _internalClient;
public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "operational-level")
{
    _internalClient = internalClient;
}
public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNodeRequestBinder Request()
{
    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNodeRequestBinder(_internalClient, GetPath());
}
}
