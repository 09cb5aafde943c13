using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Featureflags;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class FeatureflagsNode : RequestNode, IFeatureflagsNode
{
    private InternalBifrostClient _client;
    public FeatureflagsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "featureflags")
    {
        _client = internalClient;
    }

    public IFeatureflagsNodeRequestBinder Request()
    {
        return new FeatureflagsNodeRequestBinder(_client, GetPath());
    }
}
