using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

#pragma warning disable CS0219, CS0162, CS0168

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdFeatureflagsFeatureFlagNameNode : RequestNode, ITenanciesTenancyIdFeatureflagsFeatureFlagNameNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdFeatureflagsFeatureFlagNameNode(RequestNode? parent, global::BriteNex.Client.Enums.FeatureFlagName featureFlagName, InternalBifrostClient internalClient) : base(parent, "feature-flag-name", featureFlagName)
    {
        _client = internalClient;
    }

    public ITenanciesTenancyIdFeatureflagsFeatureFlagNameNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdFeatureflagsFeatureFlagNameNodeRequestBinder(_client, GetPath());
    }
}
