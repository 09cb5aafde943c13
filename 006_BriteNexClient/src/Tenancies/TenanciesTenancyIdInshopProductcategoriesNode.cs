using System.CodeDom.Compiler;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System;
using BriteNex.Client.Models.Responses;
using Microsoft.AspNetCore.Http;
using BriteNex.Client.Models;
using BriteNex.Client;
using BriteNex.Client.Options;
using BriteNex.Client.Tenancies;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdInshopProductcategoriesNode : RequestNode, ITenanciesTenancyIdInshopProductcategoriesNode
    {
        public ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNode this[Guid ProductCategoryId] => new TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNode(this, ProductCategoryId, _internalClient);
        public ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Request() => new TenanciesTenancyIdInshopProductcategoriesNodeRequestBinder(_internalClient, GetPath());
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdInshopProductcategoriesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "productcategories")
        {
            _internalClient = internalClient;
        }
    }
}
