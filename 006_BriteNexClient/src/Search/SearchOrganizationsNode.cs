/*
 * Represents the organizations segment under search and creates request binders for it. The parent
 * node and the segment name go to the base node. The shared client is kept only to be passed on.
 * Calling Request starts the chain that ends with a sender.
 */
namespace BriteNex.Client.Search;

using global::System;
using global::System.Collections.Generic;
using global::System.Net.Http;
using BifrostClient = BriteNex.Client;
using global::System.Threading.Tasks;
using BifrostModels = BriteNex.Client.Models;
using BifrostModelsRequests = BriteNex.Client.Models.Requests;
using BifrostModelsResponses = BriteNex.Client.Models.Responses;

/// <summary>
/// Node for search/organizations endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SearchOrganizationsNode : BriteNex.Client.Models.RequestNode , ISearchOrganizationsNode {
	/// <summary>
	/// This is the same client instance that the parent search node passed in. It is forwarded
	/// unchanged to the binder.
	/// </summary>
	private InternalBifrostClient bav;
	public SearchOrganizationsNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "organizations")
	{
		bav = internalClient;
	}

	/// <summary>
    /// Builds the request with configurable parameters.
    /// </summary>
    public ISearchOrganizationsNodeRequestBinder Request()
    {
        // Each call builds a new binder from the route that the inherited GetPath returns at that
        // moment. Settings made on one binder therefore never reach another.
        return new SearchOrganizationsNodeRequestBinder(this.bav, this.GetPath());
    }
}
