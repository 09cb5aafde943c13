/*
 * Represents the search segment of the request path and hands out its organizations child. The
 * constructor gives the base node the parent and the literal segment, and keeps the shared
 * internal client for later.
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
/// Node for search endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SearchNode : BriteNex.Client.Models.RequestNode , ISearchNode {
	/// <summary>
	/// The shared client is not used here. Every child built from this node gets the same instance.
	/// </summary>
	private InternalBifrostClient bau;
	public SearchNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "search")
	{
		bau = internalClient;
	}

	/// <summary>
    /// Gets the organizations node.
    /// </summary>
	public ISearchOrganizationsNode Organizations => 
	new SearchOrganizationsNode(this, this.bau);
}
