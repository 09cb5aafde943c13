using System.CodeDom.Compiler;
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
    public class TenanciesTenancyIdInshopNode : RequestNode, ITenanciesTenancyIdInshopNode
    {
        public ITenanciesTenancyIdInshopImagesNode Images => new TenanciesTenancyIdInshopImagesNode(this, _internalClient);
        public ITenanciesTenancyIdInshopProductcategoriesNode Productcategories => new TenanciesTenancyIdInshopProductcategoriesNode(this, _internalClient);
        public ITenanciesTenancyIdInshopSuppliersNode Suppliers => new TenanciesTenancyIdInshopSuppliersNode(this, _internalClient);
        public ITenanciesTenancyIdInshopSupportNode Support => new TenanciesTenancyIdInshopSupportNode(this, _internalClient);
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdInshopNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "inshop")
        {
            _internalClient = internalClient;
        }
    }
}
