namespace BriteNex.Client.Organizations;

using System;
using global::System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using BriteNex.Client.Models.Requests;

/// <summary>
/// A class representing the RequestNode which finds the route nodes relating to the organizations/{organizationId}/alerts path
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdAlertsNode : BriteNex.Client.Models.RequestNode, IOrganizationsOrganizationIdAlertsNode
{
    private InternalBifrostClient internalClient;
    public OrganizationsOrganizationIdAlertsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "alerts")
    {
        this.internalClient = internalClient;
    }

    public IOrganizationsOrganizationIdAlertsAlertIdNode this[Guid AlertId]
    {
        get
        {
            return new OrganizationsOrganizationIdAlertsAlertIdNode(this, AlertId, this.internalClient);
        }
    }

    /// <summary>
    /// Builds the request and returns the RequestBinder.
    /// </summary>
    /// <returns> RequestBinder</returns>
    public IOrganizationsOrganizationIdAlertsNodeRequestBinder Request()
    {
        return new OrganizationsOrganizationIdAlertsNodeRequestBinder(this.internalClient, this.GetPath());
    }

}
