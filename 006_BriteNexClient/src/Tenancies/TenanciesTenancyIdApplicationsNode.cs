using BriteNex.Client.Models;
using System;
using System.CodeDom.Compiler;
namespace BriteNex.Client.Tenancies;
/// <summary>
/// A node for the TenanciesTenancyIdApplicationsNode
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdApplicationsNode : RequestNode, ITenanciesTenancyIdApplicationsNode
{
    private readonly InternalBifrostClient internalClient;
    public TenanciesTenancyIdApplicationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "applications")
    {
        this.internalClient = internalClient;
    }

    /// <summary>
    /// Navigates to the application route.
    /// </summary>
    public ITenanciesTenancyIdApplicationsApplicationIdNode this[Guid ApplicationId]
    {
        get
        {
            return new TenanciesTenancyIdApplicationsApplicationIdNode(this, ApplicationId, internalClient);
        }
    }
    /// <summary>
    /// Creates a request binder for configuring and executing HTTP requests.
    /// </summary>
    public ITenanciesTenancyIdApplicationsNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdApplicationsNodeRequestBinder(internalClient, GetPath());
    }
}
