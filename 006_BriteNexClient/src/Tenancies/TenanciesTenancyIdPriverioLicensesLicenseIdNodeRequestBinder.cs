/*
 * Builds either a GET or a PATCH request for one license route. Select and Expand only feed Get.
 * Patch sends an empty query dictionary and the given LicensesPatchRequest as a JSON body, so
 * options set on the binder have no effect on it. Each builder method produces a fresh
 * RequestMessage and wraps it in the matching sender.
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
    /// Represents the TenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder : ITenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder
    {
        #region Fields

        
        private readonly InternalBifrostClient _internalClient;
        
        /// <summary>
        /// License route from the node's GetPath(), shared by Get and Patch.
        /// </summary>
        private readonly string _route;
        
        /// <summary>
        /// Set through Select and Expand and read only by Get. Each stays null until its setter
        /// runs.
        /// </summary>
        private string? _select;
        
        private string? _expand;

        #endregion

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="route">The route</param>
        public TenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            // Example: Select("name") with no Expand puts "name" under $select and null under
            // $expand.
            var queryParams = new System.Collections.Generic.Dictionary<string, object?>
            {
                {"$select", _select},
                {"$expand", _expand},
            };
            // The returned string is appended to _route as is, with no separator added here.
            queryString = InternalBifrostClient.BuildQueryParams(queryParams);
            // The read request carries no body and no content type.
            var request = InternalBifrostClient.CreateRequest(
                HttpMethod.Get,
                _route + queryString,
                "1",
                false,
                null,
                null,
                false,
                false);
            return new TenanciesTenancyIdPriverioLicensesLicenseIdNodeGetRequestSender(_internalClient, request);
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdNodePatchRequestSender Patch(LicensesPatchRequest body)
        {
            string queryString = string.Empty;
            // This dictionary is empty, so the PATCH carries no query options. It still goes
            // through BuildQueryParams, and whatever that returns for no entries is appended to
            // _route.
            var queryParams = new System.Collections.Generic.Dictionary<string, object?>
            {
            };
            queryString = InternalBifrostClient.BuildQueryParams(queryParams);
            // Unlike Get, the body object and the "application/json" content type are passed on.
            // The body is not inspected or checked for null here.
            var request = InternalBifrostClient.CreateRequest(
                HttpMethod.Patch,
                _route + queryString,
                "1",
                false,
                body,
                "application/json",
                false,
                false);
            // The request is only built here, not sent. Nothing goes out until the sender's
            // ExecuteAsync or ExecuteRawAsync runs.
            return new TenanciesTenancyIdPriverioLicensesLicenseIdNodePatchRequestSender(_internalClient, request);
        }
    }
