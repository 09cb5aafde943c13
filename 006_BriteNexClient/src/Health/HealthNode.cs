using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Health;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class HealthNode : RequestNode, IHealthNode
{
    private InternalBifrostClient _client;
    public HealthNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "health")
    {
        _client = internalClient;
    }

    public IHealthNodeRequestBinder Request()
    {
        return new HealthNodeRequestBinder(_client, GetPath());
    }
}
