namespace BriteNex.Client.Organizations;

using global::System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Requests;

/// <summary>
/// A class representing the OrganizationsOrganizationIdAlertsAlertIdNode which finds the route nodes relating to the organizations/{organizationId}/alerts/{alertId} path
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdAlertsAlertIdNode : BriteNex.Client.Models.RequestNode, IOrganizationsOrganizationIdAlertsAlertIdNode
{
    private InternalBifrostClient internalClient;
    public OrganizationsOrganizationIdAlertsAlertIdNode(RequestNode? parent, Guid alertId, InternalBifrostClient internalClient) : base(parent, "alert-id", alertId)
    {
        this.internalClient = internalClient;
    }


    public IOrganizationsOrganizationIdAlertsAlertIdDismissNode Dismiss
    {
        get
        {
            return new OrganizationsOrganizationIdAlertsAlertIdDismissNode(this, this.internalClient);
        }
    }

    public IOrganizationsOrganizationIdAlertsAlertIdRestoreNode Restore
    {
        get
        {
            return new OrganizationsOrganizationIdAlertsAlertIdRestoreNode(this, this.internalClient);
        }
    }

    /// <summary>
    /// Builds the request and returns the RequestBinder.
    /// </summary>
    /// <returns> RequestBinder</returns>
    public IOrganizationsOrganizationIdAlertsAlertIdNodeRequestBinder Request()
    {
        return new OrganizationsOrganizationIdAlertsAlertIdNodeRequestBinder(this.internalClient, this.GetPath());
    }

}
