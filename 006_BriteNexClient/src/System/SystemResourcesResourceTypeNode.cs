/*
 * Represents one resource type, chosen by its enum value, and leads either to a single resource by
 * Guid or to a binder for the whole type. The base node receives the parent, a segment name and
 * the enum value. The shared client is passed to the id child through the indexer and to the
 * binder through Request, and each access creates a new object.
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
/// Node for  resources/{resourceType} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemResourcesResourceTypeNode : BriteNex.Client.Models.RequestNode , ISystemResourcesResourceTypeNode {
	/// <summary>
	/// This one client instance is shared by the id nodes and the binders built from this node.
	/// </summary>
	private InternalBifrostClient bak;
	/// <summary>
	/// The enum value goes only to the base constructor, together with the segment name. This class
	/// does not store it.
	/// </summary>
	public SystemResourcesResourceTypeNode(global::BriteNex.Client.Models.RequestNode? parent, global::BriteNex.Client.Enums.ResourceTypes resourceType, InternalBifrostClient internalClient) : base(parent, "resource-type", resourceType)
	{
		bak = internalClient;
	}

	/// <summary>
    /// Provides indexer access to ResourceId parameterized node.
    /// </summary>
	public ISystemResourcesResourceTypeResourceIdNode this[Guid ResourceId] => 
	new SystemResourcesResourceTypeResourceIdNode(this, @ResourceId, this.bak);

	/// <summary>
    /// Builds the request with configurable parameters.
    /// </summary>
    public ISystemResourcesResourceTypeNodeRequestBinder Request()
    {
        // Each call builds a new binder from the current path, so query options set on one binder
        // never reach another.
        return new SystemResourcesResourceTypeNodeRequestBinder(this.bak, this.GetPath());
    }
}
