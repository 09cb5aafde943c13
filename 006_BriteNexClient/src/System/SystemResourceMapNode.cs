/*
 * Represents the resource-map segment and creates binders for it. The base node gets the parent
 * and the literal segment. The shared client and the path from the inherited GetPath are passed to
 * a new binder on each call to Request.
 */
namespace BriteNex.Client.System;

using global::System;
using global::System.Collections.Generic;
using global::System.Net.Http;
using BifrostClient = BriteNex.Client;
using global::System.Threading.Tasks;
using BifrostModels = BriteNex.Client.Models;
using BifrostModelsRequests = BriteNex.Client.Models.Requests;
using BifrostModelsResponses = BriteNex.Client.Models.Responses;

/// <summary>
/// Node for  resource-map endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemResourceMapNode : BriteNex.Client.Models.RequestNode , ISystemResourceMapNode {
	/// <summary>
	/// The client is passed straight through to the binder.
	/// </summary>
	private InternalBifrostClient baf;
	public SystemResourceMapNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "resource-map")
	{
		baf = internalClient;
	}

	/// <summary>
    /// Builds the request with configurable parameters.
    /// </summary>
    public ISystemResourceMapNodeRequestBinder Request()
    {
        // A fresh binder is created on every call, using the path as it reads at that moment.
        return new SystemResourceMapNodeRequestBinder(this.baf, this.GetPath());
    }
}
