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
    public class TenanciesTenancyIdInshopProductcategoriesNodeRequestBinder : ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder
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
        public TenanciesTenancyIdInshopProductcategoriesNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        public ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }
        public ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }
        public ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Filter(string filter)
        {
            this._filter = filter;
            return this;
        }
        public ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }
        public ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Top(int top)
        {
            this._top = top;
            return this;
        }
        public ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Skip(int skip)
        {
            this._skip = skip;
            return this;
        }
        public ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Count(bool count)
        {
            this._count = count;
            return this;
        }
        public ITenanciesTenancyIdInshopProductcategoriesNodeGetRequestSender Get()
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
            return new TenanciesTenancyIdInshopProductcategoriesNodeGetRequestSender(_internalClient, request);
        }
        public ITenanciesTenancyIdInshopProductcategoriesNodePostRequestSender Post(ProductCategory body)
        {

            var queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object> {
                {"$select", this._select},
                    {"$expand", this._expand},
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, body, "application/json", false, false, null);
            return new TenanciesTenancyIdInshopProductcategoriesNodePostRequestSender(_internalClient, request);
        }
    }
}
