using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.CodeDom.Compiler;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BriteNex.Client.Tenancies
{

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdCurrenciesNodeRequestBinder : ITenanciesTenancyIdCurrenciesNodeRequestBinder
    {
        private InternalBifrostClient _internalClient;
        private string _route;
        private string _select;
        private string _expand;
        private string _filter;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        public TenanciesTenancyIdCurrenciesNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdCurrenciesNodeRequestBinder Select(string? select)
        {
            _select = select;
            return this;
        }

        public ITenanciesTenancyIdCurrenciesNodeRequestBinder Expand(string? expand)
        {
            _expand = expand;
            return this;
        }

        public ITenanciesTenancyIdCurrenciesNodeRequestBinder Filter(string? filter)
        {
            _filter = filter;
            return this;
        }

        public ITenanciesTenancyIdCurrenciesNodeRequestBinder OrderBy(string? orderBy)
        {
            _orderBy = orderBy;
            return this;
        }

        public ITenanciesTenancyIdCurrenciesNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }

        public ITenanciesTenancyIdCurrenciesNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }

        public ITenanciesTenancyIdCurrenciesNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        public ITenanciesTenancyIdCurrenciesNodeGetRequestSender Get()
        {
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                {"$select", _select},
                {"$expand", _expand},
                {"$filter", _filter},
                {"$orderBy", _orderBy},
                {"$top", _top},
                {"$skip", _skip},
                {"$count", _count},
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
            return new TenanciesTenancyIdCurrenciesNodeGetRequestSender(_internalClient, request);
        }
        public ITenanciesTenancyIdCurrenciesNodePostRequestSender Post(Models.TenancyCurrency body)
        {
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                {"$select", _select},
                {"$expand", _expand},
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, body, "application/json");
            return new TenanciesTenancyIdCurrenciesNodePostRequestSender(_internalClient, request);
        }
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdCurrenciesNodeGetRequestSender : ITenanciesTenancyIdCurrenciesNodeGetRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;

        public TenanciesTenancyIdCurrenciesNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        private Func<RequestMessage, Task<TenancyCurrenciesGetAllResponse>>? _customGetAsync { get; set; }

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
        public async Task<TenancyCurrenciesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (_customGetAsync != null)
                return await _customGetAsync(Request);
            return await _internalClient.SendAsync<TenancyCurrenciesGetAllResponse>(Request, cancellationToken);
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
    public class TenanciesTenancyIdCurrenciesNodePostRequestSender : ITenanciesTenancyIdCurrenciesNodePostRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;

        public TenanciesTenancyIdCurrenciesNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        private Func<RequestMessage, Task<Models.TenancyCurrency>>? _customPostAsync { get; set; }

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
            if (_customPostAsync != null)
                return await _customPostAsync(Request);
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
}
