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
    public class TenanciesTenancyIdInshopImagesNodeRequestBinder : ITenanciesTenancyIdInshopImagesNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _select;
        private string? _expand;
        private string? _filter;
        private string? _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;
        public TenanciesTenancyIdInshopImagesNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        public ITenanciesTenancyIdInshopImagesNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesNodeRequestBinder Filter(string filter)
        {
            this._filter = filter;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesNodeRequestBinder Top(int top)
        {
            this._top = top;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesNodeRequestBinder Skip(int skip)
        {
            this._skip = skip;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesNodeRequestBinder Count(bool count)
        {
            this._count = count;
            return this;
        }
        public ITenanciesTenancyIdInshopImagesNodeGetRequestSender Get()
        {

            var queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object> {
                {"$select", this._select},
                    {"$expand", this._expand},
                    {"$filter", this._filter},
                    {"$orderBy", this._orderBy},
                    {"$top", this._top},
                    {"$skip", this._skip},
                    {"$count", this._count},
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false, null, null, false, false, null);
            return new TenanciesTenancyIdInshopImagesNodeGetRequestSender(_internalClient, request);
        }
    }
}
