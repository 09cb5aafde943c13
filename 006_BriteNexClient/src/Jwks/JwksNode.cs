using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Jwks;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class JwksNode : RequestNode, IJwksNode
{
    private InternalBifrostClient _client;
    public JwksNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "jwks")
    {
        _client = internalClient;
    }

    public IJwksNodeRequestBinder Request()
    {
        return new JwksNodeRequestBinder(_client, GetPath());
    }
}
