using BriteNex.Client.Models;
using System.CodeDom.Compiler;
namespace BriteNex.Client.Tenancies;
/// <summary>
/// A node for the TenanciesTenancyIdAdminsTenancyAdminIdNode
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAdminsTenancyAdminIdNode : RequestNode, ITenanciesTenancyIdAdminsTenancyAdminIdNode
{
    private readonly InternalBifrostClient internalClient;
    public TenanciesTenancyIdAdminsTenancyAdminIdNode(RequestNode? parent, Guid tenancyAdminId, InternalBifrostClient internalClient) : base(parent, "tenancy-admin-id", tenancyAdminId)
    {
        this.internalClient = internalClient;
    }

    /// <summary>
    /// Navigates to the accept route.
    /// </summary>
    public ITenanciesTenancyIdAdminsTenancyAdminIdAcceptNode Accept
    {
        get
        {
            return new TenanciesTenancyIdAdminsTenancyAdminIdAcceptNode(this, internalClient);
        }
    }
    /// <summary>
    /// Creates a request binder for configuring and executing HTTP requests.
    /// </summary>
    public ITenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder(internalClient, GetPath());
    }
}
