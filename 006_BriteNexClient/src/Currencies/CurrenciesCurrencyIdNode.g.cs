using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Currencies
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class CurrenciesCurrencyIdNode : RequestNode, ICurrenciesCurrencyIdNode
    {
        private readonly InternalBifrostClient internalClient;
        public CurrenciesCurrencyIdNode(RequestNode? parent, Guid currencyId, InternalBifrostClient internalClient) : base(parent, "currency-id", currencyId)
        {
            this.internalClient = internalClient;
        }

        public ICurrenciesCurrencyIdNodeRequestBinder Request()
        {
            return new CurrenciesCurrencyIdNodeRequestBinder(this.internalClient, this.GetPath());
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class CurrenciesCurrencyIdNodeRequestBinder : ICurrenciesCurrencyIdNodeRequestBinder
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
        /// Initialises a new instance of the <see cref="CurrenciesCurrencyIdNodeRequestBinder"/> class.
        /// </summary>
        public CurrenciesCurrencyIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }

        /// <summary>
        /// $select
        /// </summary>
        public ICurrenciesCurrencyIdNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }

        /// <summary>
        /// $expand
        /// </summary>
        public ICurrenciesCurrencyIdNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }

        public ICurrenciesCurrencyIdNodeGetRequestSender Get()
        {
            var queryParamString = string.Empty;
            var parts = new Dictionary<string, object?>();
            parts.Add("$select", this._select);
            parts.Add("$expand", this._expand);

            queryParamString = InternalBifrostClient.BuildQueryParams(parts);
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, $@"{route}{queryParamString}", "1", false);

            return new CurrenciesCurrencyIdNodeGetRequestSender(this.internalClient, request);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class CurrenciesCurrencyIdNodeGetRequestSender : ICurrenciesCurrencyIdNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient internalClient;


        /// <summary>
        /// Initialises a new instance of the <see cref="CurrenciesCurrencyIdNodeGetRequestSender"/> class.
        /// </summary>
        public CurrenciesCurrencyIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            this.internalClient = internalClient;
            this.Request = request;
            this.Options = this.internalClient.Options;
            this.ServiceProvider = this.internalClient.ServiceProvider;
        }

        private Func<RequestMessage, Task<global::BriteNex.Client.Models.Currency>>? customGetAsync { get; set; }

        /// <inheritdoc />
        public RequestMessage Request { get; }

        /// <inheritdoc />
        public global::BriteNex.Client.Options.BifrostClientOptions Options { get; }

        /// <inheritdoc />
        public global::System.IServiceProvider ServiceProvider { get; }

        /// <inheritdoc />
        public async Task<global::BriteNex.Client.Models.Currency> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            if (this.customGetAsync is not null)
            {
                return await this.customGetAsync(this.Request);
            }

            return await this.internalClient.SendAsync<global::BriteNex.Client.Models.Currency>(this.Request, cancellationToken);
        }

        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            return await this.internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
