using BriteNex.Client.Models;
using System;
using System.CodeDom.Compiler;
namespace BriteNex.Client.Tenancies;
/// <summary>
/// A node for the TenanciesTenancyIdAdminsNode
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAdminsNode : RequestNode, ITenanciesTenancyIdAdminsNode
{
    private readonly InternalBifrostClient internalClient;
    public TenanciesTenancyIdAdminsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "admins")
    {
        this.internalClient = internalClient;
    }

    /// <summary>
    /// Navigates to the tenancyAdmin route.
    /// </summary>
    public ITenanciesTenancyIdAdminsTenancyAdminIdNode this[Guid TenancyAdminId]
    {
        get
        {
            return new TenanciesTenancyIdAdminsTenancyAdminIdNode(this, TenancyAdminId, internalClient);
        }
    }
    /// <summary>
    /// Creates a request binder for configuring and executing HTTP requests.
    /// </summary>
    public ITenanciesTenancyIdAdminsNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAdminsNodeRequestBinder(internalClient, GetPath());
    }
}
