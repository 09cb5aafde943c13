/*
 * Represents a single resource, identified by its Guid, under a resource type node, and creates
 * binders for it. The parent, a segment name and the Guid go to the base node. The shared client
 * is passed on to a new binder together with the path from the inherited GetPath on each call to
 * Request.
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
/// Node for  resources/{resourceType}/{resourceId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemResourcesResourceTypeResourceIdNode : BriteNex.Client.Models.RequestNode , ISystemResourcesResourceTypeResourceIdNode {
	private InternalBifrostClient bao;
	/// <summary>
	/// The Guid is handed only to the base constructor, next to the segment name. This class keeps
	/// only the client.
	/// </summary>
	public SystemResourcesResourceTypeResourceIdNode(global::BriteNex.Client.Models.RequestNode? parent, Guid resourceId, InternalBifrostClient internalClient) : base(parent, "resource-id", resourceId)
	{
		bao = internalClient;
	}

	/// <summary>
    /// Builds the request with configurable parameters.
    /// </summary>
    public ISystemResourcesResourceTypeResourceIdNodeRequestBinder Request()
    {
        // Every call returns a new binder, so select and expand choices made on one binder stay
        // separate from another.
        return new SystemResourcesResourceTypeResourceIdNodeRequestBinder(this.bao, this.GetPath());
    }
}
