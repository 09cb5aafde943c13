namespace BriteNex.Client.Tenancies;

[global::System.CodeDom.Compiler.GeneratedCode ("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNode : BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "restore")
    {
        _client = internalClient;
    }

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNodeRequestBinder(_client, GetPath());
    }
}
