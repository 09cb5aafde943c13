using BriteNex.Client.Models;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdAlertsAlertIdNode 
    : RequestNode, IEntitiesEntityIdAlertsAlertIdNode
{
    private InternalBifrostClient _internalClient;
    public EntitiesEntityIdAlertsAlertIdNode(RequestNode? parent, Guid alertId, InternalBifrostClient internalClient) : base(parent, "alert-id", alertId)
    {
        _internalClient = internalClient;
    }

    public IEntitiesEntityIdAlertsAlertIdDismissNode Dismiss
    {
        get
        {
            return new EntitiesEntityIdAlertsAlertIdDismissNode(this, _internalClient);
        }
    }

    public IEntitiesEntityIdAlertsAlertIdRestoreNode Restore
    {
        get
        {
            return new EntitiesEntityIdAlertsAlertIdRestoreNode(this, _internalClient);
        }
    }

    public IEntitiesEntityIdAlertsAlertIdNodeRequestBinder Request()
    {
        return new EntitiesEntityIdAlertsAlertIdNodeRequestBinder(_internalClient, GetPath());
    }
}
