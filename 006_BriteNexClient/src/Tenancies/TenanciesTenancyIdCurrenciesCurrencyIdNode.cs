using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BriteNex.Client.Tenancies
{

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdCurrenciesCurrencyIdNode : RequestNode, ITenanciesTenancyIdCurrenciesCurrencyIdNode
    {
        private InternalBifrostClient _internalClient;
        public TenanciesTenancyIdCurrenciesCurrencyIdNode(RequestNode? parent, Guid currencyId, InternalBifrostClient internalClient) : base(parent, "currency-id", currencyId)
        {
            _internalClient = internalClient;
        }
        public ITenanciesTenancyIdCurrenciesCurrencyIdNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdCurrenciesCurrencyIdNodeRequestBinder(_internalClient, GetPath());
        }
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdCurrenciesCurrencyIdNodeRequestBinder : ITenanciesTenancyIdCurrenciesCurrencyIdNodeRequestBinder
    {
        private InternalBifrostClient _internalClient;
        private string _route;
        private string _select;
        private string _expand;

        public TenanciesTenancyIdCurrenciesCurrencyIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdCurrenciesCurrencyIdNodeRequestBinder Select(string? select)
        {
            _select = select;
            return this;
        }

        public ITenanciesTenancyIdCurrenciesCurrencyIdNodeRequestBinder Expand(string? expand)
        {
            _expand = expand;
            return this;
        }
        public ITenanciesTenancyIdCurrenciesCurrencyIdNodeGetRequestSender Get()
        {
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                {"$select", _select},
                {"$expand", _expand},
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
            return new TenanciesTenancyIdCurrenciesCurrencyIdNodeGetRequestSender(_internalClient, request);
        }
        public ITenanciesTenancyIdCurrenciesCurrencyIdNodePatchRequestSender Patch(TenancyCurrenciesPatchRequest body)
        {
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                {"$select", _select},
                {"$expand", _expand},
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, _route + queryParams, "1", false, body, "application/json");
            return new TenanciesTenancyIdCurrenciesCurrencyIdNodePatchRequestSender(_internalClient, request);
        }
        public ITenanciesTenancyIdCurrenciesCurrencyIdNodeDeleteRequestSender Delete()
        {
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Delete, _route + queryParams, "1", false);
            return new TenanciesTenancyIdCurrenciesCurrencyIdNodeDeleteRequestSender(_internalClient, request);
        }
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdCurrenciesCurrencyIdNodeGetRequestSender : ITenanciesTenancyIdCurrenciesCurrencyIdNodeGetRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;

        public TenanciesTenancyIdCurrenciesCurrencyIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        private Func<RequestMessage, Task<Models.TenancyCurrency>>? _customGetAsync { get; set; }

        /// <summary>
        /// Gets the built request message.
        /// </summary>
        public RequestMessage Request { get; }

        /// <summary>
        /// Gets the client options.
        /// </summary>
        public Options.BifrostClientOptions Options { get; }

        /// <summary>
        /// Gets the service provider.
        /// </summary>
        public IServiceProvider? ServiceProvider { get; }
        /// <summary>
        /// Executes the request and returns the typed response.
        /// </summary>
        public async Task<Models.TenancyCurrency> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (_customGetAsync != null)
                return await _customGetAsync(Request);
            return await _internalClient.SendAsync<Models.TenancyCurrency>(Request, cancellationToken);
        }

        /// <summary>
        /// Executes the request and returns the raw HTTP response.
        /// The caller is responsible for reading the content and disposing the response.
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }


    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdCurrenciesCurrencyIdNodePatchRequestSender : ITenanciesTenancyIdCurrenciesCurrencyIdNodePatchRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;

        public TenanciesTenancyIdCurrenciesCurrencyIdNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        private Func<RequestMessage, Task<Models.TenancyCurrency>>? _customPatchAsync { get; set; }

        /// <summary>
        /// Gets the built request message.
        /// </summary>
        public RequestMessage Request { get; }

        /// <summary>
        /// Gets the client options.
        /// </summary>
        public Options.BifrostClientOptions Options { get; }

        /// <summary>
        /// Gets the service provider.
        /// </summary>
        public IServiceProvider? ServiceProvider { get; }
        /// <summary>
        /// Executes the request and returns the typed response.
        /// </summary>
        public async Task<Models.TenancyCurrency> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (_customPatchAsync != null)
                return await _customPatchAsync(Request);
            return await _internalClient.SendAsync<Models.TenancyCurrency>(Request, cancellationToken);
        }

        /// <summary>
        /// Executes the request and returns the raw HTTP response.
        /// The caller is responsible for reading the content and disposing the response.
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }


    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdCurrenciesCurrencyIdNodeDeleteRequestSender : ITenanciesTenancyIdCurrenciesCurrencyIdNodeDeleteRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;

        public TenanciesTenancyIdCurrenciesCurrencyIdNodeDeleteRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        private Func<RequestMessage, Task<ResponseMessage>>? _customDeleteAsync { get; set; }

        /// <summary>
        /// Gets the built request message.
        /// </summary>
        public RequestMessage Request { get; }

        /// <summary>
        /// Gets the client options.
        /// </summary>
        public Options.BifrostClientOptions Options { get; }

        /// <summary>
        /// Gets the service provider.
        /// </summary>
        public IServiceProvider? ServiceProvider { get; }
        /// <summary>
        /// Executes the request and returns the typed response.
        /// </summary>
        public async Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (_customDeleteAsync != null)
                return await _customDeleteAsync(Request);
            return await _internalClient.SendAsync<ResponseMessage>(Request, cancellationToken);
        }

        /// <summary>
        /// Executes the request and returns the raw HTTP response.
        /// The caller is responsible for reading the content and disposing the response.
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
}
