using System.CodeDom.Compiler;

namespace BriteNex.Client.Probe;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class ProbeNodeRequestBinder : IProbeNodeRequestBinder
{
    private InternalBifrostClient _internalClient;
    private string _route;
    

    public ProbeNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }


    public IProbeNodeHeadRequestSender Head()
    {
        var query = string.Empty;
        
		query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
		{
		});

        var msg = InternalBifrostClient.CreateRequest(global::System.Net.Http.HttpMethod.Head, _route + query, "1", false, null, null, true, false, null);

        return new ProbeNodeHeadRequestSender(_internalClient, msg);
    }
}
