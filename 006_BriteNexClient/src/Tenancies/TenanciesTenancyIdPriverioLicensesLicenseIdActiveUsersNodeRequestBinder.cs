/*
 * Collects optional query options for the active-users route and turns them into a GET request.
 * Each setter stores one value and returns the same binder, so calls chain and a repeated call
 * overwrites the earlier value. Get reads all six options at that moment and builds the query
 * string through InternalBifrostClient. It then creates the request and wraps it in a sender.
 */
#nullable enable
#region Using Directives

using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;

#endregion


namespace BriteNex.Client.Tenancies;
using System = global::System;

    /// <summary>
    /// Represents the TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder : ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder
    {
        #region Fields

        
        private readonly InternalBifrostClient _internalClient;
        
        /// <summary>
        /// Route produced by the node's GetPath(). Get appends the query string to it verbatim.
        /// </summary>
        private readonly string _route;
        
        /// <summary>
        /// Each option stays null until its setter runs. Null values are still placed in the query
        /// dictionary, and BuildQueryParams decides how they are written.
        /// </summary>
        private string? _select;
        
        private string? _expand;
        
        private string? _orderBy;
        
        private int? _top;
        
        private int? _skip;
        
        private bool? _count;

        #endregion

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="route">The route</param>
        public TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Top(int top)
        {
            // Top and Skip accept any int, including zero or negative values, because no range
            // check happens here.
            _top = top;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            // Example: binder.Top(10).Skip(20).Top(5).Get() yields $top = 5 and $skip = 20, with
            // null for $select, $expand, $orderBy and $count.
            var queryParams = new System.Collections.Generic.Dictionary<string, object?>
            {
                {"$select", _select},
                {"$expand", _expand},
                {"$orderBy", _orderBy},
                {"$top", _top},
                {"$skip", _skip},
                {"$count", _count},
            };
            // The result is concatenated directly onto _route, with no separator added in this
            // method.
            queryString = InternalBifrostClient.BuildQueryParams(queryParams);
            // This is a GET request with no body and no content type. The remaining arguments are
            // fixed values passed unchanged.
            var request = InternalBifrostClient.CreateRequest(
                HttpMethod.Get,
                _route + queryString,
                "1",
                false,
                null,
                null,
                false,
                false);
            // Every Get call builds a new request and a new sender. The binder can therefore be
            // reused after further setter calls without altering requests already built.
            return new TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeGetRequestSender(_internalClient, request);
        }
    }
