namespace BriteNex.Client.Tenancies;

[global::System.CodeDom.Compiler.GeneratedCode ("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNodePostRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNodePostRequestSender ,IRequestSender
{
    private InternalBifrostClient _client;




    public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesDriveIdRestoreNodePostRequestSender(InternalBifrostClient internalClient, BriteNex.Client.Models.RequestMessage request)
    {
        _client = internalClient;
        Request = request;
        Options = _client.Options;
        ServiceProvider = _client.ServiceProvider;
    }

    private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.Drive>>? customPostAsync { get; set; }

    public BriteNex.Client.Models.RequestMessage Request { get; }

    public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.Drive> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {
        if (customPostAsync is not null)
        {
            return await customPostAsync(Request);
        }

        return await _client.SendAsync<BriteNex.Client.Models.Drive>(Request, cancellationToken);
    }

    public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {
        return await _client.SendRawAsync(Request, cancellationToken);
    }

    public BriteNex.Client.Options.BifrostClientOptions Options { get; }

    public global::System.IServiceProvider ServiceProvider { get; }
}
