/*
 * Gathers a start date plus $-prefixed paging, ordering, selection and count options for the users
 * route, then turns them into a GET request and returns its sender. Each setter overwrites its
 * single field and returns this binder, so the last call of each kind wins. Get snapshots all
 * seven values into a dictionary and lets InternalBifrostClient build the query string, which it
 * appends to the route.
 */
#nullable enable
#region Using Directives

using System;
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
    /// Represents the TenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder : ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder
    {
        #region Fields

        
        private readonly InternalBifrostClient _internalClient;
        
        /// <summary>
        /// Route string from the users node, fixed for the lifetime of the binder.
        /// </summary>
        private readonly string _route;
        
        /// <summary>
        /// Stays null unless FromDate is called. The value is stored as given, with no conversion
        /// of kind or offset.
        /// </summary>
        private DateTime? _fromDate;
        
        private string? _select;
        
        private string? _expand;
        
        private string? _orderBy;
        
        /// <summary>
        /// Top and Skip store any int unchecked; for instance, Skip(-1) is passed on as -1.
        /// </summary>
        private int? _top;
        
        private int? _skip;
        
        /// <summary>
        /// Count(false) stores false, which is distinct from the null left when Count is never
        /// called.
        /// </summary>
        private bool? _count;

        #endregion

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="route">The route</param>
        public TenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder FromDate(DateTime fromDate)
        {
            _fromDate = fromDate;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            // Example: FromDate(d).OrderBy("x").Count(true) produces fromDate = d, $orderBy = "x"
            // and $count = true, with null for $select, $expand, $top and $skip.
            var queryParams = new System.Collections.Generic.Dictionary<string, object?>
            {
                {"fromDate", _fromDate},
                {"$select", _select},
                {"$expand", _expand},
                {"$orderBy", _orderBy},
                {"$top", _top},
                {"$skip", _skip},
                {"$count", _count},
            };
            // All entries, null ones included, are passed in; BuildQueryParams decides what it
            // emits and how it encodes values.
            queryString = InternalBifrostClient.BuildQueryParams(queryParams);
            // A bodiless GET: the body and content-type arguments are null, and the other
            // arguments are fixed.
            var request = InternalBifrostClient.CreateRequest(
                HttpMethod.Get,
                _route + queryString,
                "1",
                false,
                null,
                null,
                false,
                false);
            // The returned sender holds the finished request. Further setter calls on this binder
            // need another Get to take effect.
            return new TenanciesTenancyIdPriverioLicensesLicenseIdUsersNodeGetRequestSender(_internalClient, request);
        }
    }
