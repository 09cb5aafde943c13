using BriteNex.Client.Models;
using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdAdminsNode 
    : RequestNode, IEntitiesEntityIdAdminsNode
{
    private InternalBifrostClient _internalClient;
    public EntitiesEntityIdAdminsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "admins")
    {
        _internalClient = internalClient;
    }

    public IEntitiesEntityIdAdminsCloudVaultIdNode this[Guid CloudVaultId]
    {
        get
        {
            return new EntitiesEntityIdAdminsCloudVaultIdNode(this, CloudVaultId, _internalClient);
        }
    }

    public IEntitiesEntityIdAdminsNodeRequestBinder Request()
    {
        return new EntitiesEntityIdAdminsNodeRequestBinder(_internalClient, GetPath());
    }
}
