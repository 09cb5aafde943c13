namespace BriteNex.Client.Organizations;

using global::System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Requests;

/// <summary>
/// A class representing the RequestNode which finds the route nodes relating to the organizations/{organizationId}/admins/{cloudVaultId} path
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdAdminsCloudVaultIdNode : BriteNex.Client.Models.RequestNode, IOrganizationsOrganizationIdAdminsCloudVaultIdNode
{
    private InternalBifrostClient internalClient;
    public OrganizationsOrganizationIdAdminsCloudVaultIdNode(RequestNode? parent, Guid cloudVaultId, InternalBifrostClient internalClient) : base(parent, "cloud-vault-id", cloudVaultId)
    {
        this.internalClient = internalClient;
    }


    public IOrganizationsOrganizationIdAdminsCloudVaultIdRestoreNode Restore
    {
        get
        {
            return new OrganizationsOrganizationIdAdminsCloudVaultIdRestoreNode(this, this.internalClient);
        }
    }

    /// <summary>
    /// Builds the request and returns the RequestBinder.
    /// </summary>
    /// <returns> RequestBinder</returns>
    public IOrganizationsOrganizationIdAdminsCloudVaultIdNodeRequestBinder Request()
    {
        return new OrganizationsOrganizationIdAdminsCloudVaultIdNodeRequestBinder(this.internalClient, this.GetPath());
    }

}
