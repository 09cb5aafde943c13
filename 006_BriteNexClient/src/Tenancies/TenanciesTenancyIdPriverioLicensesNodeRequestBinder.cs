/*
 * Builds requests for the licenses collection. Post creates a request carrying a License as JSON.
 * Get creates a read request using the paging, ordering, selection and count options collected by
 * the chained setters. Post ignores those options, since its query dictionary is empty. Each
 * method builds a new RequestMessage through InternalBifrostClient and wraps it in the matching
 * sender, which does the actual sending.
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
    /// Represents the TenanciesTenancyIdPriverioLicensesNodeRequestBinder
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesNodeRequestBinder : ITenanciesTenancyIdPriverioLicensesNodeRequestBinder
    {
        #region Fields

        
        private readonly InternalBifrostClient _internalClient;
        
        /// <summary>
        /// Route for the licenses node, used unchanged by both Post and Get.
        /// </summary>
        private readonly string _route;
        
        /// <summary>
        /// Query option fields. Only Get reads them, and each stays null until its setter is
        /// called.
        /// </summary>
        private string? _select;
        
        private string? _expand;
        
        private string? _orderBy;
        
        private int? _top;
        
        private int? _skip;
        
        private bool? _count;

        #endregion

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdPriverioLicensesNodeRequestBinder
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="route">The route</param>
        public TenanciesTenancyIdPriverioLicensesNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Top(int top)
        {
            // Top accepts any int; zero or negative values are stored as given.
            _top = top;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesNodePostRequestSender Post(License body)
        {
            string queryString = string.Empty;
            // Example: binder.Top(5).Post(license) still yields a query with no entries, because
            // the five is only used by Get.
            var queryParams = new System.Collections.Generic.Dictionary<string, object?>
            {
            };
            queryString = InternalBifrostClient.BuildQueryParams(queryParams);
            // POST with the body and the "application/json" content type; the body object is
            // passed on without checks here.
            var request = InternalBifrostClient.CreateRequest(
                HttpMethod.Post,
                _route + queryString,
                "1",
                false,
                body,
                "application/json",
                false,
                false);
            // Nothing is sent yet; the sender performs the request when one of its Execute methods
            // runs.
            return new TenanciesTenancyIdPriverioLicensesNodePostRequestSender(_internalClient, request);
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            // The six options are read at call time, so Post and Get on the same binder can be
            // used one after another without affecting each other.
            var queryParams = new System.Collections.Generic.Dictionary<string, object?>
            {
                {"$select", _select},
                {"$expand", _expand},
                {"$orderBy", _orderBy},
                {"$top", _top},
                {"$skip", _skip},
                {"$count", _count},
            };
            // Appended to _route as returned, with no separator added here.
            queryString = InternalBifrostClient.BuildQueryParams(queryParams);
            // GET variant: null body and null content type, other arguments identical to Post.
            var request = InternalBifrostClient.CreateRequest(
                HttpMethod.Get,
                _route + queryString,
                "1",
                false,
                null,
                null,
                false,
                false);
            // A fresh sender per call; earlier senders keep their own requests.
            return new TenanciesTenancyIdPriverioLicensesNodeGetRequestSender(_internalClient, request);
        }
    }
