namespace BriteNex.Client.Organizations;

using global::System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Requests;

/// <summary>
/// A class representing the RequestNode which finds the route nodes relating to the organizations/{organizationId}/alerts/{alertId}/dismiss path
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdAlertsAlertIdDismissNode : BriteNex.Client.Models.RequestNode, IOrganizationsOrganizationIdAlertsAlertIdDismissNode
{
    private InternalBifrostClient internalClient;
    public OrganizationsOrganizationIdAlertsAlertIdDismissNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "dismiss")
    {
        this.internalClient = internalClient;
    }


    /// <summary>
    /// Builds the request and returns the RequestBinder.
    /// </summary>
    /// <returns> RequestBinder</returns>
    public IOrganizationsOrganizationIdAlertsAlertIdDismissNodeRequestBinder Request()
    {
        return new OrganizationsOrganizationIdAlertsAlertIdDismissNodeRequestBinder(this.internalClient, this.GetPath());
    }

}
