using System;
using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdGcrsNode : RequestNode, ITenanciesTenancyIdGcrsNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdGcrsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "gcrs")
    {
        _client = internalClient;
    }

    public ITenanciesTenancyIdGcrsGcrIdNode this[Guid GcrId]
    {
        get
        {
            return new TenanciesTenancyIdGcrsGcrIdNode(this, GcrId, _client);
        }
    }

    public ITenanciesTenancyIdGcrsNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdGcrsNodeRequestBinder(_client, GetPath());
    }
}
