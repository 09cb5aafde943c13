/*
 * Represents one feature flag, chosen by its enum value, under the feature flags node, and creates
 * binders for it. The constructor hands the parent, a segment name and the flag value to the base
 * node. The shared client is passed on to the binder along with the path from the inherited
 * GetPath.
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
/// Node for  feature-flags/{featureFlagName} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemFeatureflagsFeatureFlagNameNode : BriteNex.Client.Models.RequestNode , ISystemFeatureflagsFeatureFlagNameNode {
	private InternalBifrostClient bab;
	/// <summary>
	/// The flag value is not stored on this class. Only the base constructor receives it, next to
	/// the literal segment name.
	/// </summary>
	public SystemFeatureflagsFeatureFlagNameNode(global::BriteNex.Client.Models.RequestNode? parent, global::BriteNex.Client.Enums.FeatureFlagName featureFlagName, InternalBifrostClient internalClient) : base(parent, "feature-flag-name", featureFlagName)
	{
		bab = internalClient;
	}

	/// <summary>
    /// Builds the request with configurable parameters.
    /// </summary>
    public ISystemFeatureflagsFeatureFlagNameNodeRequestBinder Request()
    {
        // Each call builds a new binder from the current path, so binders for different flags
        // never share state.
        return new SystemFeatureflagsFeatureFlagNameNodeRequestBinder(this.bab, this.GetPath());
    }
}
