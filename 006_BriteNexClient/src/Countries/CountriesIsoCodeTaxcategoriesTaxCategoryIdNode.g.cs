using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Countries
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class CountriesIsoCodeTaxcategoriesTaxCategoryIdNode : RequestNode, ICountriesIsoCodeTaxcategoriesTaxCategoryIdNode
    {
        private readonly InternalBifrostClient internalClient;
        public CountriesIsoCodeTaxcategoriesTaxCategoryIdNode(RequestNode? parent, Guid taxCategoryId, InternalBifrostClient internalClient) : base(parent, "tax-category-id", taxCategoryId)
        {
            this.internalClient = internalClient;
        }

        public ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder Request()
        {
            return new CountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder(this.internalClient, this.GetPath());
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class CountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder : ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder
    {
        private readonly InternalBifrostClient internalClient;
        private readonly string route;
        /// <summary>
        /// $select
        /// </summary>
        private string? _select;

        /// <summary>
        /// $expand
        /// </summary>
        private string? _expand;

        /// <summary>
        /// Initialises a new instance of the <see cref="CountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder"/> class.
        /// </summary>
        public CountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }

        /// <summary>
        /// $select
        /// </summary>
        public ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }

        /// <summary>
        /// $expand
        /// </summary>
        public ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }

        public ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeGetRequestSender Get()
        {
            var queryParamString = string.Empty;
            var parts = new Dictionary<string, object?>();
            parts.Add("$select", this._select);
            parts.Add("$expand", this._expand);

            queryParamString = InternalBifrostClient.BuildQueryParams(parts);
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, $@"{route}{queryParamString}", "1", false);

            return new CountriesIsoCodeTaxcategoriesTaxCategoryIdNodeGetRequestSender(this.internalClient, request);
        }
    }
}
