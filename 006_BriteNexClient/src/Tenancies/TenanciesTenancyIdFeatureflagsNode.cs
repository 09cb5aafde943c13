using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdFeatureflagsNode : RequestNode, ITenanciesTenancyIdFeatureflagsNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdFeatureflagsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "featureflags")
    {
        _client = internalClient;
    }

    public ITenanciesTenancyIdFeatureflagsFeatureFlagNameNode this[BriteNex.Client.Enums.FeatureFlagName FeatureFlagName]
    {
        get
        {
            return new TenanciesTenancyIdFeatureflagsFeatureFlagNameNode(this, FeatureFlagName, _client);
        }
    }

    public ITenanciesTenancyIdFeatureflagsNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdFeatureflagsNodeRequestBinder(_client, GetPath());
    }
}
