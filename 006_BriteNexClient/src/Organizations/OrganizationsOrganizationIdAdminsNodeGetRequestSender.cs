namespace BriteNex.Client.Organizations;

using System;
using global::System.CodeDom.Compiler;
using global::System.Net.Http;
using BriteNex.Client;
using global::System.Threading;
using global::System.Threading.Tasks;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Requests;

/// <summary>
/// A class representing the OrganizationsOrganizationIdAdminsNodeGetRequestSender which is used to send the GET  request to the organizations/{organizationId}/admins endpoint
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdAdminsNodeGetRequestSender : IOrganizationsOrganizationIdAdminsNodeGetRequestSender, BriteNex.Client.IRequestSender
{
    private InternalBifrostClient internalClient;

    public OrganizationsOrganizationIdAdminsNodeGetRequestSender(InternalBifrostClient internalClient, BriteNex.Client.Models.RequestMessage request)
    {
        this.internalClient = internalClient;
        this.Request = request;
        this.Options = this.internalClient.Options;
        this.ServiceProvider = this.internalClient.ServiceProvider;

    }

    private Func<BriteNex.Client.Models.RequestMessage, Task<BriteNex.Client.Models.Responses.OrganizationAdminsGetAllResponse>>? customGetAsync { get; set; }

 public BriteNex.Client.Models.RequestMessage Request { get; }

    public BriteNex.Client.Options.BifrostClientOptions Options { get; }
    public IServiceProvider? ServiceProvider { get; }


    /// <summary>
    /// Gets the BriteNex.Client.Models.Responses.OrganizationAdminsGetAllResponse.
    /// </summary>
    /// <returns>BriteNex.Client.Models.Responses.OrganizationAdminsGetAllResponse</returns>    
    public async Task<BriteNex.Client.Models.Responses.OrganizationAdminsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }
        return await this.internalClient.SendAsync<BriteNex.Client.Models.Responses.OrganizationAdminsGetAllResponse>(Request, cancellationToken);
    }

    /// <summary>
    /// Sends the request and returns the raw HttpResponseMessage.
    /// </summary>
    /// <returns>HttpResponseMessage</returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await this.internalClient.SendRawAsync(Request, cancellationToken);
    }

}
