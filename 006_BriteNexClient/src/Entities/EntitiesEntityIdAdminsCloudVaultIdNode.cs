using BriteNex.Client.Models;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesEntityIdAdminsCloudVaultIdNode 
    : RequestNode, IEntitiesEntityIdAdminsCloudVaultIdNode
{
    private InternalBifrostClient _internalClient;
    public EntitiesEntityIdAdminsCloudVaultIdNode(RequestNode? parent, Guid cloudVaultId, InternalBifrostClient internalClient) : base(parent, "cloud-vault-id", cloudVaultId)
    {
        _internalClient = internalClient;
    }

    public IEntitiesEntityIdAdminsCloudVaultIdRestoreNode Restore
    {
        get
        {
            return new EntitiesEntityIdAdminsCloudVaultIdRestoreNode(this, _internalClient);
        }
    }

    public IEntitiesEntityIdAdminsCloudVaultIdNodeRequestBinder Request()
    {
        return new EntitiesEntityIdAdminsCloudVaultIdNodeRequestBinder(_internalClient, GetPath());
    }
}
