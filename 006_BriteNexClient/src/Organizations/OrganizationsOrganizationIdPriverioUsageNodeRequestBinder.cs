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
/// A class representing the OrganizationsOrganizationIdPriverioUsageNodeRequestBuilder which is used to configure the call to the organizations/{organizationId}/priverio/usage endpoint
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdPriverioUsageNodeRequestBinder : IOrganizationsOrganizationIdPriverioUsageNodeRequestBinder
{
    private InternalBifrostClient internalClient;
    private string route;
    public OrganizationsOrganizationIdPriverioUsageNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        this.internalClient = internalClient;
        this.route = route;
    }

    /// <summary>
    /// Creates an instance of the BriteNex.Client.Organizations.OrganizationsOrganizationIdPriverioUsageNodeGetRequestSender
    /// </summary>               
    /// <returns>BriteNex.Client.Organizations.OrganizationsOrganizationIdPriverioUsageNodeGetRequestSender</returns>
    public IOrganizationsOrganizationIdPriverioUsageNodeGetRequestSender Get()
    {

        string allQueryParams = string.Empty;
        allQueryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>()
		{

		});        
        var requestMessage = InternalBifrostClient.CreateRequest(
            HttpMethod.Get,
            this.route + allQueryParams,
            "1",
            false, 
            null // Set body
            ,null
            ,false // use content type
            ,false // is file request
            ,null);
        return new OrganizationsOrganizationIdPriverioUsageNodeGetRequestSender(this.internalClient, requestMessage);
    }    
}
