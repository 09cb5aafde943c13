namespace BriteNex.Client.Organizations;

using global::System.CodeDom.Compiler;
using global::System.Collections.Generic;
using global::System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Requests;

/// <summary>
/// A class representing the OrganizationsOrganizationIdAdminsCloudVaultIdNodeRequestBuilder which is used to configure the call to the organizations/{organizationId}/admins/{cloudVaultId} endpoint
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdAdminsCloudVaultIdNodeRequestBinder : IOrganizationsOrganizationIdAdminsCloudVaultIdNodeRequestBinder
{
    private InternalBifrostClient internalClient;
    private string route;
    public OrganizationsOrganizationIdAdminsCloudVaultIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        this.internalClient = internalClient;
        this.route = route;
    }

    /// <summary>
    /// Creates an instance of the BriteNex.Client.Organizations.OrganizationsOrganizationIdAdminsCloudVaultIdNodePatchRequestSender
    /// </summary>               
    /// <returns>BriteNex.Client.Organizations.OrganizationsOrganizationIdAdminsCloudVaultIdNodePatchRequestSender</returns>
    public IOrganizationsOrganizationIdAdminsCloudVaultIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.OrganizationAdminsPatchRequest body)
    {

        string allQueryParams = string.Empty;
        allQueryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>()
		{

		});        
        var requestMessage = InternalBifrostClient.CreateRequest(
            HttpMethod.Patch,
            this.route + allQueryParams,
            "1",
            false, 
            body // Set body
            ,"application/json"
            ,false // use content type
            ,false // is file request
            ,null);
        return new OrganizationsOrganizationIdAdminsCloudVaultIdNodePatchRequestSender(this.internalClient, requestMessage);
    }    
    /// <summary>
    /// Creates an instance of the BriteNex.Client.Organizations.OrganizationsOrganizationIdAdminsCloudVaultIdNodeDeleteRequestSender
    /// </summary>               
    /// <returns>BriteNex.Client.Organizations.OrganizationsOrganizationIdAdminsCloudVaultIdNodeDeleteRequestSender</returns>
    public IOrganizationsOrganizationIdAdminsCloudVaultIdNodeDeleteRequestSender Delete()
    {

        string allQueryParams = string.Empty;
        allQueryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>()
		{

		});        
        var requestMessage = InternalBifrostClient.CreateRequest(
            HttpMethod.Delete,
            this.route + allQueryParams,
            "1",
            false, 
            null // Set body
            ,null
            ,false // use content type
            ,false // is file request
            ,null);
        return new OrganizationsOrganizationIdAdminsCloudVaultIdNodeDeleteRequestSender(this.internalClient, requestMessage);
    }    
}
