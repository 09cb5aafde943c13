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
    public class CurrenciesNode : RequestNode, ICurrenciesNode
    {
        private readonly InternalBifrostClient internalClient;
        public CurrenciesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "currencies")
        {
            this.internalClient = internalClient;
        }

        public ICurrenciesCurrencyIdNode this[global::System.Guid CurrencyId]
        {
            get
            {
                return new CurrenciesCurrencyIdNode(this, CurrencyId, this.internalClient);
            }
        }

        public ICurrenciesNodeRequestBinder Request()
        {
            return new CurrenciesNodeRequestBinder(this.internalClient, this.GetPath());
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class CurrenciesNodeRequestBinder : ICurrenciesNodeRequestBinder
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
        /// $orderby
        /// </summary>
        private string? _orderBy;

        /// <summary>
        /// $top
        /// </summary>
        private int? _top;

        /// <summary>
        /// $skip
        /// </summary>
        private int? _skip;

        /// <summary>
        /// $count
        /// </summary>
        private bool? _count;

        /// <summary>
        /// Initialises a new instance of the <see cref="CurrenciesNodeRequestBinder"/> class.
        /// </summary>
        public CurrenciesNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }

        /// <summary>
        /// $select
        /// </summary>
        public ICurrenciesNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }

        /// <summary>
        /// $expand
        /// </summary>
        public ICurrenciesNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }

        /// <summary>
        /// $orderby
        /// </summary>
        public ICurrenciesNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }

        /// <summary>
        /// $top
        /// </summary>
        public ICurrenciesNodeRequestBinder Top(int top)
        {
            this._top = top;
            return this;
        }

        /// <summary>
        /// $skip
        /// </summary>
        public ICurrenciesNodeRequestBinder Skip(int skip)
        {
            this._skip = skip;
            return this;
        }

        /// <summary>
        /// $count
        /// </summary>
        public ICurrenciesNodeRequestBinder Count(bool count)
        {
            this._count = count;
            return this;
        }

        public ICurrenciesNodeGetRequestSender Get()
        {
            var queryParamString = string.Empty;
            var parts = new Dictionary<string, object?>();
            parts.Add("$select", this._select);
            parts.Add("$expand", this._expand);
            parts.Add("$orderBy", this._orderBy);
            parts.Add("$top", this._top);
            parts.Add("$skip", this._skip);
            parts.Add("$count", this._count);

            queryParamString = InternalBifrostClient.BuildQueryParams(parts);
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, $@"{route}{queryParamString}", "1", false);

            return new CurrenciesNodeGetRequestSender(this.internalClient, request);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class CurrenciesNodeGetRequestSender : ICurrenciesNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient internalClient;


        /// <summary>
        /// Initialises a new instance of the <see cref="CurrenciesNodeGetRequestSender"/> class.
        /// </summary>
        public CurrenciesNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            this.internalClient = internalClient;
            this.Request = request;
            this.Options = this.internalClient.Options;
            this.ServiceProvider = this.internalClient.ServiceProvider;
        }

        private Func<RequestMessage, Task<global::BriteNex.Client.Models.Responses.CurrenciesGetAllResponse>>? customGetAsync { get; set; }

        /// <inheritdoc />
        public RequestMessage Request { get; }

        /// <inheritdoc />
        public global::BriteNex.Client.Options.BifrostClientOptions Options { get; }

        /// <inheritdoc />
        public global::System.IServiceProvider ServiceProvider { get; }

        /// <inheritdoc />
        public async Task<global::BriteNex.Client.Models.Responses.CurrenciesGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            if (this.customGetAsync is not null)
            {
                return await this.customGetAsync(this.Request);
            }

            return await this.internalClient.SendAsync<global::BriteNex.Client.Models.Responses.CurrenciesGetAllResponse>(this.Request, cancellationToken);
        }

        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            return await this.internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
