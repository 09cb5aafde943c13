namespace BriteNex.Client.Tenancies;

[global::System.CodeDom.Compiler.GeneratedCode ("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNode : BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "restore")
    {
        _client = internalClient;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNodeRequestBinder(_client, GetPath());
    }
}
