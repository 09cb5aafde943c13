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
    public class TenanciesTenancyIdInshopImagesImageIdStreamNodeRequestBinder : ITenanciesTenancyIdInshopImagesImageIdStreamNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        public TenanciesTenancyIdInshopImagesImageIdStreamNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        public ITenanciesTenancyIdInshopImagesImageIdStreamNodeGetRequestSender Get()
        {

            var queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object> {
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false, null, null, false, false, null);
            return new TenanciesTenancyIdInshopImagesImageIdStreamNodeGetRequestSender(_internalClient, request);
        }
    }
}
