using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdDomainsDomainIdVerifyNode : RequestNode, ITenanciesTenancyIdDomainsDomainIdVerifyNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdDomainsDomainIdVerifyNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "verify")
    {
        _client = internalClient;
    }

    public ITenanciesTenancyIdDomainsDomainIdVerifyNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdDomainsDomainIdVerifyNodeRequestBinder(_client, GetPath());
    }
}
