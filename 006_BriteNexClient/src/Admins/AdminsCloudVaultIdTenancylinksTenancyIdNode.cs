using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Extensions.DependencyInjection;

namespace BriteNex.Client.Admins;
using System = global::System;

/// <summary>
/// Auto-generated node.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class AdminsCloudVaultIdTenancylinksTenancyIdNode: RequestNode, IAdminsCloudVaultIdTenancylinksTenancyIdNode
{
    private InternalBifrostClient? _internalClient = null;
    public AdminsCloudVaultIdTenancylinksTenancyIdNode(RequestNode? parent, Guid tenancyId, InternalBifrostClient internalClient) : base(parent, "tenancy-id", tenancyId)
    {
        _internalClient = internalClient;
    }
    public IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNode Accept => new AdminsCloudVaultIdTenancylinksTenancyIdAcceptNode(this, _internalClient!);
    public IAdminsCloudVaultIdTenancylinksTenancyIdRejectNode Reject => new AdminsCloudVaultIdTenancylinksTenancyIdRejectNode(this, _internalClient!);

    /// <inheritdoc cref="IAdminsCloudVaultIdTenancylinksTenancyIdNode.Request" />
    public new IAdminsCloudVaultIdTenancylinksTenancyIdNodeRequestBinder Request()
    {
        return new AdminsCloudVaultIdTenancylinksTenancyIdNodeRequestBinder(_internalClient!, this.GetPath());
    }
}
