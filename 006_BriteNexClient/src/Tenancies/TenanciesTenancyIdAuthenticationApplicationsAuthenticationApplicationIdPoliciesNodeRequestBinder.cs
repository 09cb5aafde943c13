using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder : ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;

        private string? _select;
        private string? _filter;
        private string? _expand;
        private string? _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder
            Select(string select)
        {
            _select = select;
            return this;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder
            Filter(string filter)
        {
            _filter = filter;
            return this;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder
            Expand(string expand)
        {
            _expand = expand;
            return this;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder
            OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder
            Top(int top)
        {
            _top = top;
            return this;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder
            Skip(int skip)
        {
            _skip = skip;
            return this;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeRequestBinder
            Count(bool count)
        {
            _count = count;
            return this;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeGetRequestSender
            Get()
        {
            var queryPath = string.Empty;
            queryPath = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                    { "$select", _select },
                    { "$filter", _filter },
                    { "$expand", _expand },
                    { "$orderBy", _orderBy },
                    { "$top", _top },
                    { "$skip", _skip },
                    { "$count", _count }
                });

            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryPath, "1", false, null, null, false, false, null);
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeGetRequestSender(_internalClient, request);
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodePostRequestSender
            Post(AuthenticationApplicationPolicy body)
        {
            var queryPath = string.Empty;
            queryPath = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                    { "$select", _select },
                    { "$expand", _expand }
                });

            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryPath, "1", false, body, "application/json", false, false, null);
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodePostRequestSender(_internalClient, request);
        }
    }
}
