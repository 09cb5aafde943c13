/*
 * Adds the restore segment under a system alert node and creates binders for it. The parent and
 * the literal segment name go to the base constructor. The shared client is held only so it can be
 * passed to the binder, together with the path read from the inherited GetPath on each call to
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
/// Node for  restore endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemAlertsSystemAlertIdRestoreNode : BriteNex.Client.Models.RequestNode , ISystemAlertsSystemAlertIdRestoreNode {
	/// <summary>
	/// This client instance is passed straight through to each binder this node creates.
	/// </summary>
	private InternalBifrostClient azw;
	public SystemAlertsSystemAlertIdRestoreNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "restore")
	{
		azw = internalClient;
	}

	/// <summary>
    /// Builds the request with configurable parameters.
    /// </summary>
    public ISystemAlertsSystemAlertIdRestoreNodeRequestBinder Request()
    {
        // A new binder is built on every call, using the path as it reads at that moment.
        return new SystemAlertsSystemAlertIdRestoreNodeRequestBinder(this.azw, this.GetPath());
    }
}
