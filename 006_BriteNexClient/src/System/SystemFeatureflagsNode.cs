/*
 * Represents the feature flags collection segment and turns a flag enum value into a child node.
 * The base node receives the parent and the literal segment. The shared client is passed to every
 * child created through the indexer, and each indexer read builds a new child.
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
/// Node for  feature-flags endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemFeatureflagsNode : BriteNex.Client.Models.RequestNode , ISystemFeatureflagsNode {
	private InternalBifrostClient baa;
	/// <summary>
	/// The segment string given to the base here is the literal featureflags.
	/// </summary>
	public SystemFeatureflagsNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "featureflags")
	{
		// The client is kept only so the indexer can pass it to the flag nodes.
		baa = internalClient;
	}

	/// <summary>
    /// Provides indexer access to FeatureFlagName parameterized node.
    /// </summary>
	public ISystemFeatureflagsFeatureFlagNameNode this[BifrostClient::Enums.FeatureFlagName FeatureFlagName] => 
	new SystemFeatureflagsFeatureFlagNameNode(this, @FeatureFlagName, this.baa);
}
