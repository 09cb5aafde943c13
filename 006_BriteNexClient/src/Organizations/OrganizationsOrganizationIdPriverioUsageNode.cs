namespace BriteNex.Client.Organizations;

using global::System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Requests;

/// <summary>
/// A class representing the RequestNode which finds the route nodes relating to the organizations/{organizationId}/priverio/usage path
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdPriverioUsageNode : BriteNex.Client.Models.RequestNode, IOrganizationsOrganizationIdPriverioUsageNode
{
    private InternalBifrostClient internalClient;
    public OrganizationsOrganizationIdPriverioUsageNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "usage")
    {
        this.internalClient = internalClient;
    }

    /// <summary>
    /// Builds the request and returns the RequestBinder.
    /// </summary>
    /// <returns> RequestBinder</returns>
    public IOrganizationsOrganizationIdPriverioUsageNodeRequestBinder Request()
    {
        return new OrganizationsOrganizationIdPriverioUsageNodeRequestBinder(this.internalClient, this.GetPath());
    }

}
