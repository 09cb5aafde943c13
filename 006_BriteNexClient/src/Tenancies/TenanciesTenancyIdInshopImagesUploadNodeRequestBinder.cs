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
using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdInshopImagesUploadNodeRequestBinder : ITenanciesTenancyIdInshopImagesUploadNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _select;
        private string? _expand;
        public TenanciesTenancyIdInshopImagesUploadNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        public ITenanciesTenancyIdInshopImagesUploadNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesUploadNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesUploadNodePostRequestSender Post(ImagesUploadRequest body)
        {

            var queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object> {
                {"$select", this._select},
                    {"$expand", this._expand},
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, body, "multipart/form-data", false, false, null);
            return new TenanciesTenancyIdInshopImagesUploadNodePostRequestSender(_internalClient, request);
        }
    }
}
