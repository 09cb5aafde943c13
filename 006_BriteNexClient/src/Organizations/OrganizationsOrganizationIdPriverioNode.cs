namespace BriteNex.Client.Organizations;

using global::System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Requests;

/// <summary>
/// A class representing the RequestNode which finds the route nodes relating to the organizations/{organizationId}/priverio path
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdPriverioNode : BriteNex.Client.Models.RequestNode, IOrganizationsOrganizationIdPriverioNode
{
    private InternalBifrostClient internalClient;
    public OrganizationsOrganizationIdPriverioNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "priverio")
    {
        this.internalClient = internalClient;
    }


    public IOrganizationsOrganizationIdPriverioUsageNode Usage
    {
        get
        {
            return new OrganizationsOrganizationIdPriverioUsageNode(this, this.internalClient);
        }
    }

}
