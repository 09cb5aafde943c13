namespace BriteNex.Client.Organizations;

using global::System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Requests;

/// <summary>
/// A class representing the RequestNode which finds the route nodes relating to the organizations/{organizationId}/alerts/{alertId}/restore path
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdAlertsAlertIdRestoreNode : BriteNex.Client.Models.RequestNode, IOrganizationsOrganizationIdAlertsAlertIdRestoreNode
{
    private InternalBifrostClient internalClient;
    public OrganizationsOrganizationIdAlertsAlertIdRestoreNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "restore")
    {
        this.internalClient = internalClient;
    }


    /// <summary>
    /// Builds the request and returns the RequestBinder.
    /// </summary>
    /// <returns> RequestBinder</returns>
    public IOrganizationsOrganizationIdAlertsAlertIdRestoreNodeRequestBinder Request()
    {
        return new OrganizationsOrganizationIdAlertsAlertIdRestoreNodeRequestBinder(this.internalClient, this.GetPath());
    }

}
