using BriteNex.Client.Models;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdAdminsCloudVaultIdRestoreNode 
    : RequestNode, IEntitiesEntityIdAdminsCloudVaultIdRestoreNode
{
    private InternalBifrostClient _internalClient;
    public EntitiesEntityIdAdminsCloudVaultIdRestoreNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "restore")
    {
        _internalClient = internalClient;
    }

    public IEntitiesEntityIdAdminsCloudVaultIdRestoreNodeRequestBinder Request()
    {
        return new EntitiesEntityIdAdminsCloudVaultIdRestoreNodeRequestBinder(_internalClient, GetPath());
    }
}
