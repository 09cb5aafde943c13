using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;

#nullable enable

namespace BriteNex.Client.Tenancies;
using System = global::System;


#if false // these interfaces stand complete in their own I*.cs files
#region Interfaces

/// <summary>
/// Request Binder interface for TenanciesTenancyIdIdentitySchemasNode
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentitySchemasNodeRequestBinder
{
    #region Query Parameter Methods

    /// <summary>
    /// Selects the the Tenancy from the response.
    /// </summary>
    /// <param name="Select">The select fields to retrieve</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Select(string select);

    /// <summary>
    /// Filters the Tenancies in the response (e.g. Is.EqualTo(...)).
    /// </summary>
    /// <param name="Filter">The criteria for filter.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Expands the the Tenancy from the response.
    /// </summary>
    /// <param name="Expand">The entities to expand.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Orders the the Tenancy from the response.
    /// </summary>
    /// <param name="OrderBy">The order-by clause.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentitySchemasNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Gets the top Tenancies.
    /// </summary>
    /// <param name="Top">The number of Tenancies to return.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Top(int top);

    /// <summary>
    /// Skips N number of Tenancies.
    /// </summary>
    /// <param name="Skip">The number of Tenancies to skip.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Requests the total count of Tenancy from the response.
    /// </summary>
    /// <param name="Count">Requests the count of Tenancy</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Count(bool count);

    #endregion
}

#endregion
#endif

#region Node

/// <summary>
/// Request node for schemas.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdIdentitySchemasNode : RequestNode, ITenanciesTenancyIdIdentitySchemasNode
{
    private readonly InternalBifrostClient _internalBifrostClient;
    public TenanciesTenancyIdIdentitySchemasNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "schemas")
    {
        _internalBifrostClient = internalClient;
    }

    /// <summary>
    /// Creates the request binder for this node.
    /// </summary>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentitySchemasNodeRequestBinder(_internalBifrostClient, GetPath());
    }
}

#endregion
