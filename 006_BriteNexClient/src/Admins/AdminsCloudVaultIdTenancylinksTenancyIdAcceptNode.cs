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
public class AdminsCloudVaultIdTenancylinksTenancyIdAcceptNode: RequestNode, IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNode
{
    private InternalBifrostClient? _internalClient = null;
    public AdminsCloudVaultIdTenancylinksTenancyIdAcceptNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "accept")
    {
        _internalClient = internalClient;
    }

    /// <inheritdoc cref="IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNode.Request" />
    public new IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNodeRequestBinder Request()
    {
        return new AdminsCloudVaultIdTenancylinksTenancyIdAcceptNodeRequestBinder(_internalClient!, this.GetPath());
    }
}
