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
public class AdminsLookupNode: RequestNode, IAdminsLookupNode
{
    private InternalBifrostClient? _internalClient = null;
    public AdminsLookupNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "lookup")
    {
        _internalClient = internalClient;
    }

    /// <inheritdoc cref="IAdminsLookupNode.Request" />
    public new IAdminsLookupNodeRequestBinder Request()
    {
        return new AdminsLookupNodeRequestBinder(_internalClient!, this.GetPath());
    }
}
