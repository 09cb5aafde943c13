using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdGcrsGcrIdNode : RequestNode, ITenanciesTenancyIdGcrsGcrIdNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdGcrsGcrIdNode(RequestNode? parent, Guid gcrId, InternalBifrostClient internalClient) : base(parent, "gcr-id", gcrId)
    {
        _client = internalClient;
    }

    public ITenanciesTenancyIdGcrsGcrIdAssignmentNode Assignment
    {
        get
        {
            return new TenanciesTenancyIdGcrsGcrIdAssignmentNode(this, _client);
        }
    }

    public ITenanciesTenancyIdGcrsGcrIdContentNode Content
    {
        get
        {
            return new TenanciesTenancyIdGcrsGcrIdContentNode(this, _client);
        }
    }

    public ITenanciesTenancyIdGcrsGcrIdVersionsNode Versions
    {
        get
        {
            return new TenanciesTenancyIdGcrsGcrIdVersionsNode(this, _client);
        }
    }

    public ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdGcrsGcrIdNodeRequestBinder(_client, GetPath());
    }
}
