using System;
using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesNode : RequestNode, IEntitiesNode
{
    private InternalBifrostClient _client;
    public EntitiesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "entities")
    {
        _client = internalClient;
    }

    public IEntitiesEntityIdNode this[Guid EntityId]
    {
        get
        {
            return new EntitiesEntityIdNode(this, EntityId, _client);
        }
    }

    public IEntitiesNodeRequestBinder Request()
    {
        return new EntitiesNodeRequestBinder(_client, GetPath());
    }
}
