using BriteNex.Client.Models;
using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdAlertsNode 
    : RequestNode, IEntitiesEntityIdAlertsNode
{
    private InternalBifrostClient _internalClient;
    public EntitiesEntityIdAlertsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "alerts")
    {
        _internalClient = internalClient;
    }

    public IEntitiesEntityIdAlertsAlertIdNode this[Guid AlertId]
    {
        get
        {
            return new EntitiesEntityIdAlertsAlertIdNode(this, AlertId, _internalClient);
        }
    }

    public IEntitiesEntityIdAlertsNodeRequestBinder Request()
    {
        return new EntitiesEntityIdAlertsNodeRequestBinder(_internalClient, GetPath());
    }
}
