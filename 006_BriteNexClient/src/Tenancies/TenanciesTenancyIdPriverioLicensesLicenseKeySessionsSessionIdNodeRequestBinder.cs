#pragma warning disable CS0108
using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    /// <summary>Request binder for TenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionId</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeRequestBinder : ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeRequestBinder
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _select;
        private string? _expand;

        /// <summary>Constructor</summary>
        public TenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>Method Select</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }

        /// <summary>Method Expand</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }

        /// <summary>Method Get</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeGetRequestSender Get()
        {

            var _queryString = string.Empty;
            _queryString = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(
                new global::System.Collections.Generic.Dictionary<string, object?>
                {
                    { "$select", _select },
                    { "$expand", _expand },
                }
            );
            var _request = global::BriteNex.Client.InternalBifrostClient.CreateRequest(
                global::System.Net.Http.HttpMethod.Get,
                _route + _queryString,
                "1",
                false,
                null,
                null,
                false,
                false,
                null
            );

            return new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeGetRequestSender(_internalClient, _request);
        }

        /// <summary>Method Delete</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeDeleteRequestSender Delete()
        {

            var _queryString = string.Empty;
            _queryString = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(
                new global::System.Collections.Generic.Dictionary<string, object?>
                {
                    { "$select", _select },
                    { "$expand", _expand },
                }
            );
            var _request = global::BriteNex.Client.InternalBifrostClient.CreateRequest(
                global::System.Net.Http.HttpMethod.Delete,
                _route + _queryString,
                "1",
                false,
                null,
                null,
                false,
                false,
                null
            );

            return new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeDeleteRequestSender(_internalClient, _request);
        }

    }

}
