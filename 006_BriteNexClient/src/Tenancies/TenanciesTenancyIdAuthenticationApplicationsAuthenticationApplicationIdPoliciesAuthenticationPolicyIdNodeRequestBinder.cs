using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder : ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;

        private string? _select;
        private string? _expand;

        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder
            Select(string select)
        {
            _select = select;
            return this;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeRequestBinder
            Expand(string expand)
        {
            _expand = expand;
            return this;
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodePostRequestSender
            Post()
        {
            var queryPath = string.Empty;
            queryPath = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                });

            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryPath, "1", false, null, null, false, false, null);
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodePostRequestSender(_internalClient, request);
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodePatchRequestSender
            Patch(AuthenticationApplicationsPoliciesPatchRequest body)
        {
            var queryPath = string.Empty;
            queryPath = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                    { "$select", _select },
                    { "$expand", _expand }
                });

            var request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, _route + queryPath, "1", false, body, "application/json", false, false, null);
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodePatchRequestSender(_internalClient, request);
        }

        public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeDeleteRequestSender
            Delete()
        {
            var queryPath = string.Empty;
            queryPath = InternalBifrostClient.BuildQueryParams(
                new Dictionary<string, object?>
                {
                });

            var request = InternalBifrostClient.CreateRequest(HttpMethod.Delete, _route + queryPath, "1", false, null, null, false, false, null);
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesAuthenticationPolicyIdNodeDeleteRequestSender(_internalClient, request);
        }
    }
}
