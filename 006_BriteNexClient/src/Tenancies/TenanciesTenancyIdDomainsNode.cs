using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using Microsoft.AspNetCore.Http.Features;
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
	using System = global::System;

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdDomainsNode : RequestNode, ITenanciesTenancyIdDomainsNode
    {
        private InternalBifrostClient _internalClient;
        public TenanciesTenancyIdDomainsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "domains")
        {
            _internalClient = internalClient;
        }
        public ITenanciesTenancyIdDomainsDomainIdNode this[System.Guid DomainId]
        {
            get { return new TenanciesTenancyIdDomainsDomainIdNode(this, DomainId, _internalClient); }
        }
        public ITenanciesTenancyIdDomainsNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdDomainsNodeRequestBinder(_internalClient, GetPath());
        }
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdDomainsNodeRequestBinder : ITenanciesTenancyIdDomainsNodeRequestBinder
    {
        private InternalBifrostClient _internalClient;
        private string _route;
        private string _select;
        private string _expand;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        public TenanciesTenancyIdDomainsNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdDomainsNodeRequestBinder Select(string? select)
        {
            _select = select;
            return this;
        }

        public ITenanciesTenancyIdDomainsNodeRequestBinder Expand(string? expand)
        {
            _expand = expand;
            return this;
        }

        public ITenanciesTenancyIdDomainsNodeRequestBinder OrderBy(string? orderBy)
        {
            _orderBy = orderBy;
            return this;
        }

        public ITenanciesTenancyIdDomainsNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }

        public ITenanciesTenancyIdDomainsNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }

        public ITenanciesTenancyIdDomainsNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        public ITenanciesTenancyIdDomainsNodeGetRequestSender Get()
        {
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                {"$select", _select},
                {"$expand", _expand},
                {"$orderBy", _orderBy},
                {"$top", _top},
                {"$skip", _skip},
                {"$count", _count},
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
            return new TenanciesTenancyIdDomainsNodeGetRequestSender(_internalClient, request);
        }
        public ITenanciesTenancyIdDomainsNodePostRequestSender Post(TenancyDomain body)
        {
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, body, "application/json");
            return new TenanciesTenancyIdDomainsNodePostRequestSender(_internalClient, request);
        }
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdDomainsNodeGetRequestSender : ITenanciesTenancyIdDomainsNodeGetRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;

        public TenanciesTenancyIdDomainsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        private Func<RequestMessage, Task<TenancyDomainsGetAllResponse>>? _customGetAsync { get; set; }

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
        public async Task<TenancyDomainsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (_customGetAsync != null)
                return await _customGetAsync(Request);
            return await _internalClient.SendAsync<TenancyDomainsGetAllResponse>(Request, cancellationToken);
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
    public class TenanciesTenancyIdDomainsNodePostRequestSender : ITenanciesTenancyIdDomainsNodePostRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;

        public TenanciesTenancyIdDomainsNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        private Func<RequestMessage, Task<Models.TenancyDomain>>? _customPostAsync { get; set; }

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
        public async Task<Models.TenancyDomain> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (_customPostAsync != null)
                return await _customPostAsync(Request);
            return await _internalClient.SendAsync<Models.TenancyDomain>(Request, cancellationToken);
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
