/*
 * Collects optional query options for listing resources of one type, then builds the GET request
 * and returns a sender for it. Each setter stores its value in a private field and returns the
 * same binder, so calls can be chained in any order, and a repeated setter overwrites the earlier
 * value. Get reads all seven fields at the moment it is called and bakes them into the request.
 * Setters must therefore run before Get, and a later Get on the same binder picks up any changes
 * made in between.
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
/// This binder is mutable, so every Get call reflects whatever the setters last stored.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemResourcesResourceTypeNodeRequestBinder : ISystemResourcesResourceTypeNodeRequestBinder {
	private InternalBifrostClient bal;

	/// <summary>
	/// The route is taken from the resource type node and already contains the chosen type.
	/// </summary>
	private string bam;

	public SystemResourcesResourceTypeNodeRequestBinder(InternalBifrostClient internalClient, string route) {
		bal = internalClient;
		bam = route;
	}

	/// <summary>
	/// The string options stay null until their setter runs, and null is what Get passes for any
	/// option that was never set.
	/// </summary>
	private string? _select;

	private string? _filter;

	private string? _expand;

	private string? _orderBy;

	/// <summary>
	/// Top, skip and count are nullable, so an unset option (null) stays distinct from an explicit
	/// zero or false. For example, Top(0) stores 0, not null.
	/// </summary>
	private int? _top;

	private int? _skip;

	private bool? _count;

	/// <summary>
    /// Adds the select query parameter.
    /// </summary>
    public ISystemResourcesResourceTypeNodeRequestBinder Select(string select)
    {
        // There is no check on the value, so whatever string is given, including an empty one, is
        // stored as is.
        this._select = select;
        return this;
    }
	/// <summary>
    /// Adds the filter query parameter.
    /// </summary>
    public ISystemResourcesResourceTypeNodeRequestBinder Filter(string filter)
    {
        this._filter = filter;
        return this;
    }
	/// <summary>
    /// Adds the expand query parameter.
    /// </summary>
    public ISystemResourcesResourceTypeNodeRequestBinder Expand(string expand)
    {
        this._expand = expand;
        return this;
    }
	/// <summary>
    /// Adds the orderBy query parameter.
    /// </summary>
    public ISystemResourcesResourceTypeNodeRequestBinder OrderBy(string orderBy)
    {
        this._orderBy = orderBy;
        return this;
    }
	/// <summary>
    /// Adds the top query parameter.
    /// </summary>
    public ISystemResourcesResourceTypeNodeRequestBinder Top(int top)
    {
        // Any int is accepted, including negative values, and it is stored without validation.
        this._top = top;
        return this;
    }
	/// <summary>
    /// Adds the skip query parameter.
    /// </summary>
    public ISystemResourcesResourceTypeNodeRequestBinder Skip(int skip)
    {
        this._skip = skip;
        return this;
    }
	/// <summary>
    /// Adds the count query parameter.
    /// </summary>
    public ISystemResourcesResourceTypeNodeRequestBinder Count(bool count)
    {
        this._count = count;
        return this;
    }

	/// <summary>
    /// Sends a GET request to /system/resources/{resourceType}.
    /// </summary>
    public ISystemResourcesResourceTypeNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;
        // All seven options are always present as keys, each with a value or null, and the keys
        // carry a leading dollar sign exactly as written. For example, after Top(10).Count(true)
        // only $top and $count have non-null values.
        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$filter", _filter },
            { "$expand", _expand },
            { "$orderBy", _orderBy },
            { "$top", _top },
            { "$skip", _skip },
            { "$count", _count },
        });

        // The assembled query string is appended to the route. The request is then frozen inside
        // the sender.
        var __request = InternalBifrostClient.CreateRequest(HttpMethod.Get, bam + queryParams, "1", false, null, null);
        return new SystemResourcesResourceTypeNodeGetRequestSender(bal, __request);
    }
}
