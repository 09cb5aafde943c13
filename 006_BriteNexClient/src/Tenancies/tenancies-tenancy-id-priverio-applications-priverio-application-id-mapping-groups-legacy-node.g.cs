namespace BriteNex.Client.Tenancies;

[global::System.CodeDom.Compiler.GeneratedCode ("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNode : BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "legacy")
    {
        _client = internalClient;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNodeRequestBinder(_client, GetPath());
    }
}
