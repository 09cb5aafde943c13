/*
 * Represents the resources collection segment and turns a resource type enum value into a child
 * node. The parent and the literal segment go to the base node. Every indexer read builds a new
 * child, and each child gets the same shared client.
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
/// Node for  resources endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemResourcesNode : BriteNex.Client.Models.RequestNode , ISystemResourcesNode {
	/// <summary>
	/// The client is kept only so it can be handed to the resource type nodes.
	/// </summary>
	private InternalBifrostClient baj;
	/// <summary>
	/// The segment name passed to the base is the literal resources, with no parameter value.
	/// </summary>
	public SystemResourcesNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "resources")
	{
		baj = internalClient;
	}

	/// <summary>
    /// Provides indexer access to ResourceType parameterized node.
    /// </summary>
	public ISystemResourcesResourceTypeNode this[BifrostClient::Enums.ResourceTypes ResourceType] => 
	new SystemResourcesResourceTypeNode(this, @ResourceType, this.baj);
}
