using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using Microsoft.Extensions.DependencyInjection;

namespace BriteNex.Client.Countries
{
    /// <summary>
    /// Fluent request sender for GET operations on CountriesIsoCodeTaxcategoriesTaxCategoryIdNode.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class CountriesIsoCodeTaxcategoriesTaxCategoryIdNodeGetRequestSender : ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        public CountriesIsoCodeTaxcategoriesTaxCategoryIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        private Func<RequestMessage, Task<TaxCategory>>? customGetAsync { get; set; }
        
        /// <summary>
        /// Gets the assembled request message.
        /// </summary>
        public RequestMessage Request { get; }
        
        /// <summary>
        /// Gets the client options used for this request.
        /// </summary>
        public BifrostClientOptions Options { get; }
        
        /// <summary>
        /// Gets the service provider for dependency injection.
        /// </summary>
        public IServiceProvider ServiceProvider { get; }
        
        public async Task<TaxCategory> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync is not null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<TaxCategory>(Request, cancellationToken);
        }
        
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
}
