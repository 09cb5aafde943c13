using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using BriteNex.Client.Models.Responses;
using Microsoft.AspNetCore.Http;
using BriteNex.Client.Models;
using BriteNex.Client;
using BriteNex.Client.Options;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdInshopImagesImageIdNodeRequestBinder : ITenanciesTenancyIdInshopImagesImageIdNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _select;
        private string? _expand;
        public TenanciesTenancyIdInshopImagesImageIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        public ITenanciesTenancyIdInshopImagesImageIdNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesImageIdNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesImageIdNodeGetRequestSender Get()
        {

            var queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object> {
                {"$select", this._select},
                    {"$expand", this._expand},
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false, null, null, false, false, null);
            return new TenanciesTenancyIdInshopImagesImageIdNodeGetRequestSender(_internalClient, request);
        }
        public ITenanciesTenancyIdInshopImagesImageIdNodeDeleteRequestSender Delete()
        {

            var queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object> {
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Delete, _route + queryParams, "1", false, null, null, false, false, null);
            return new TenanciesTenancyIdInshopImagesImageIdNodeDeleteRequestSender(_internalClient, request);
        }
    }
}
