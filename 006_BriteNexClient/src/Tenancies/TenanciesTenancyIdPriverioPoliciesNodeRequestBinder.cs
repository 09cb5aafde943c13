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
    /// <summary>Request binder for TenanciesTenancyIdPriverioPolicies</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioPoliciesNodeRequestBinder : ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _filter;
        private string? _select;
        private string? _expand;
        private string? _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        /// <summary>Constructor</summary>
        public TenanciesTenancyIdPriverioPoliciesNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>Method Filter</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Filter(string filter)
        {
            _filter = filter;
            return this;
        }

        /// <summary>Method Select</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }

        /// <summary>Method Expand</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }

        /// <summary>Method OrderBy</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }

        /// <summary>Method Top</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }

        /// <summary>Method Skip</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }

        /// <summary>Method Count</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }

        /// <summary>Method Get</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesNodeGetRequestSender Get()
        {

            var _queryString = string.Empty;
            _queryString = global::BriteNex.Client.InternalBifrostClient.BuildQueryParams(
                new global::System.Collections.Generic.Dictionary<string, object?>
                {
                    { "$filter", _filter },
                    { "$select", _select },
                    { "$expand", _expand },
                    { "$orderBy", _orderBy },
                    { "$top", _top },
                    { "$skip", _skip },
                    { "$count", _count },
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

            return new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioPoliciesNodeGetRequestSender(_internalClient, _request);
        }

        /// <summary>Method Post</summary>
        public global::BriteNex.Client.Tenancies.ITenanciesTenancyIdPriverioPoliciesNodePostRequestSender Post(global::BriteNex.Client.Models.PriverioPolicy body)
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
                global::System.Net.Http.HttpMethod.Post,
                _route + _queryString,
                "1",
                false,
                body,
                "application/json",
                false,
                false,
                null
            );

            return new global::BriteNex.Client.Tenancies.TenanciesTenancyIdPriverioPoliciesNodePostRequestSender(_internalClient, _request);
        }

    }

}
