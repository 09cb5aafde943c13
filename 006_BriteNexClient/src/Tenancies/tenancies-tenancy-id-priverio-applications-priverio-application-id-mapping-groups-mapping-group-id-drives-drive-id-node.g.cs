namespace BriteNex.Client.Tenancies;

[global::System.CodeDom.Compiler.GeneratedCode ("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNode : BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNode
{
    private InternalBifrostClient _client;

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNode Restore => new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNode(this, _client);

    public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdNodeRequestBinder(_client, GetPath());
    }
}
