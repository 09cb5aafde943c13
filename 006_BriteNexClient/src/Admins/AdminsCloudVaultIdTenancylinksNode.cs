using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

using System.Net.Http;
using System.Net.Http.Headers;
using System;
using Microsoft.Extensions.DependencyInjection;

namespace BriteNex.Client.Admins;
using System = global::System;

/// <summary>
/// Auto-generated node.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class AdminsCloudVaultIdTenancylinksNode: RequestNode, IAdminsCloudVaultIdTenancylinksNode
{
    private InternalBifrostClient? _internalClient = null;
    public AdminsCloudVaultIdTenancylinksNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "tenancylinks")
    {
        _internalClient = internalClient;
    }
    public IAdminsCloudVaultIdTenancylinksTenancyIdNode this[Guid TenancyId] => new AdminsCloudVaultIdTenancylinksTenancyIdNode(this, TenancyId, _internalClient!);

    /// <inheritdoc cref="IAdminsCloudVaultIdTenancylinksNode.Request" />
    public new IAdminsCloudVaultIdTenancylinksNodeRequestBinder Request()
    {
        return new AdminsCloudVaultIdTenancylinksNodeRequestBinder(_internalClient!, this.GetPath());
    }
}
