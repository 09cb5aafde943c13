/*
 * Collects a start date, an average flag and $select/$expand values for a license's usage route,
 * then builds a GET request from them. Setters overwrite one field each and return the binder for
 * chaining. Get places all four values in a dictionary, lets InternalBifrostClient render the
 * query string, and wraps the resulting request in a sender.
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
    /// Represents the TenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder : ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder
    {
        #region Fields

        
        private readonly InternalBifrostClient _internalClient;
        
        private readonly string _route;
        
        /// <summary>
        /// Nullable DateTime, boxed into the dictionary as is. Its text form and any time zone
        /// handling depend on BuildQueryParams.
        /// </summary>
        private DateTime? _fromDate;
        
        /// <summary>
        /// Average(false) still stores a value, which differs from never calling Average, where the
        /// entry stays null.
        /// </summary>
        private bool? _average;
        
        private string? _select;
        
        private string? _expand;

        #endregion

        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="route">The route</param>
        public TenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder FromDate(DateTime fromDate)
        {
            // Stores the date exactly as given; no conversion of kind or offset happens in this
            // class.
            _fromDate = fromDate;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder Average(bool average)
        {
            _average = average;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        /// <inheritdoc />
        public ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            // fromDate and average use plain keys, while the other options carry a $ prefix; all
            // keys are sent exactly as written. Example: FromDate(d).Average(true) gives fromDate
            // = d and average = true, with $select and $expand null.
            var queryParams = new System.Collections.Generic.Dictionary<string, object?>
            {
                {"fromDate", _fromDate},
                {"average", _average},
                {"$select", _select},
                {"$expand", _expand},
            };
            // Null entries are handed over too; BuildQueryParams decides what is emitted for them.
            queryString = InternalBifrostClient.BuildQueryParams(queryParams);
            // GET with null body and null content type, appended query string included in the
            // route.
            var request = InternalBifrostClient.CreateRequest(
                HttpMethod.Get,
                _route + queryString,
                "1",
                false,
                null,
                null,
                false,
                false);
            // Each Get returns a new sender holding its own request, so later setter calls need
            // another Get to take effect.
            return new TenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeGetRequestSender(_internalClient, request);
        }
    }
