using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdDomainsDomainIdRestoreNode : RequestNode, ITenanciesTenancyIdDomainsDomainIdRestoreNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdDomainsDomainIdRestoreNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "restore")
    {
        _client = internalClient;
    }

    public ITenanciesTenancyIdDomainsDomainIdRestoreNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdDomainsDomainIdRestoreNodeRequestBinder(_client, GetPath());
    }
}
