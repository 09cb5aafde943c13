using BriteNex.Client.Models;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdAlertsAlertIdDismissNode 
    : RequestNode, IEntitiesEntityIdAlertsAlertIdDismissNode
{
    private InternalBifrostClient _internalClient;
    public EntitiesEntityIdAlertsAlertIdDismissNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "dismiss")
    {
        _internalClient = internalClient;
    }

    public IEntitiesEntityIdAlertsAlertIdDismissNodeRequestBinder Request()
    {
        return new EntitiesEntityIdAlertsAlertIdDismissNodeRequestBinder(_internalClient, GetPath());
    }
}
