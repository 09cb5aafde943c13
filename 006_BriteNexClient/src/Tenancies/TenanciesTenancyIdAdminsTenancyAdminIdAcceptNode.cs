using BriteNex.Client.Models;
using System.CodeDom.Compiler;
namespace BriteNex.Client.Tenancies;
/// <summary>
/// A node for the TenanciesTenancyIdAdminsTenancyAdminIdAcceptNode
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAdminsTenancyAdminIdAcceptNode : RequestNode, ITenanciesTenancyIdAdminsTenancyAdminIdAcceptNode
{
    private readonly InternalBifrostClient internalClient;
    public TenanciesTenancyIdAdminsTenancyAdminIdAcceptNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "accept")
    {
        this.internalClient = internalClient;
    }
    /// <summary>
    /// Creates a request binder for configuring and executing HTTP requests.
    /// </summary>
    public ITenanciesTenancyIdAdminsTenancyAdminIdAcceptNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAdminsTenancyAdminIdAcceptNodeRequestBinder(internalClient, GetPath());
    }
}
