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
public class AdminsCloudVaultIdTenancylinksTenancyIdRejectNode: RequestNode, IAdminsCloudVaultIdTenancylinksTenancyIdRejectNode
{
    private InternalBifrostClient? _internalClient = null;
    public AdminsCloudVaultIdTenancylinksTenancyIdRejectNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "reject")
    {
        _internalClient = internalClient;
    }

    /// <inheritdoc cref="IAdminsCloudVaultIdTenancylinksTenancyIdRejectNode.Request" />
    public new IAdminsCloudVaultIdTenancylinksTenancyIdRejectNodeRequestBinder Request()
    {
        return new AdminsCloudVaultIdTenancylinksTenancyIdRejectNodeRequestBinder(_internalClient!, this.GetPath());
    }
}
