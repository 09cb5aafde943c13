namespace BriteNex.Client.Organizations;

using global::System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Requests;

/// <summary>
/// A class representing the RequestNode which finds the route nodes relating to the organizations/{organizationId}/admins/{cloudVaultId}/restore path
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdAdminsCloudVaultIdRestoreNode : BriteNex.Client.Models.RequestNode, IOrganizationsOrganizationIdAdminsCloudVaultIdRestoreNode
{
    private InternalBifrostClient internalClient;
    public OrganizationsOrganizationIdAdminsCloudVaultIdRestoreNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "restore")
    {
        this.internalClient = internalClient;
    }


    /// <summary>
    /// Builds the request and returns the RequestBinder.
    /// </summary>
    /// <returns> RequestBinder</returns>
    public IOrganizationsOrganizationIdAdminsCloudVaultIdRestoreNodeRequestBinder Request()
    {
        return new OrganizationsOrganizationIdAdminsCloudVaultIdRestoreNodeRequestBinder(this.internalClient, this.GetPath());
    }

}
