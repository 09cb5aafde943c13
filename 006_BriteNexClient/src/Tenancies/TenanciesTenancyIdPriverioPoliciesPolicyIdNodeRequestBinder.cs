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
    /// <summary>Request binder for TenanciesTenancyIdPriverioPoliciesPolicyId</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioPoliciesPolicyIdNodeRequestBinder : ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeRequestBinder
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _select;
        private string? _expand;

        /// <summary>Constructor</summary>
        public TenanciesTenancyIdPriverioPoliciesPolicyIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>Method Select</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }

        /// <summary>Method Expand</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }

        /// <summary>Method Get</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeGetRequestSender Get()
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
                true,
                "Jwks"
            );

            return new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioPoliciesPolicyIdNodeGetRequestSender(_internalClient, _request);
        }

        /// <summary>Method Patch</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesPolicyIdNodePatchRequestSender Patch(
            global::BriteNex.Client.Models.Requests.PriverioPoliciesPatchRequest body
        )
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
                global::System.Net.Http.HttpMethod.Patch,
                _route + _queryString,
                "1",
                false,
                body,
                "application/json",
                false,
                false,
                null
            );

            return new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioPoliciesPolicyIdNodePatchRequestSender(_internalClient, _request);
        }

        /// <summary>Method Delete</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesPolicyIdNodeDeleteRequestSender Delete()
        {

            var _queryString = string.Empty;
            _queryString = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(
                new global::System.Collections.Generic.Dictionary<string, object?>
                {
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

            return new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioPoliciesPolicyIdNodeDeleteRequestSender(_internalClient, _request);
        }

    }

}
