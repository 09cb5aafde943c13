using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdNode : RequestNode, IEntitiesEntityIdNode
{
    private InternalBifrostClient _client;
    public EntitiesEntityIdNode(RequestNode? parent, Guid entityId, InternalBifrostClient internalClient) : base(parent, "entity-id", entityId)
    {
        _client = internalClient;
    }

    public IEntitiesEntityIdAdminsNode Admins
    {
        get
        {
            return new EntitiesEntityIdAdminsNode(this, _client);
        }
    }

    public IEntitiesEntityIdAlertsNode Alerts
    {
        get
        {
            return new EntitiesEntityIdAlertsNode(this, _client);
        }
    }

    public IEntitiesEntityIdMetadataNode Metadata
    {
        get
        {
            return new EntitiesEntityIdMetadataNode(this, _client);
        }
    }

    public IEntitiesEntityIdNodeRequestBinder Request()
    {
        return new EntitiesEntityIdNodeRequestBinder(_client, GetPath());
    }
}
