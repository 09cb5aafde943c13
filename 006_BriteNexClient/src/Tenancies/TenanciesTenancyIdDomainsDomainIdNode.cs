using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using Microsoft.AspNetCore.Http.Features;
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
    public class TenanciesTenancyIdDomainsDomainIdNode : RequestNode, ITenanciesTenancyIdDomainsDomainIdNode
    {
        private InternalBifrostClient _internalClient;
        public TenanciesTenancyIdDomainsDomainIdNode(RequestNode? parent, Guid domainId, InternalBifrostClient internalClient) : base(parent, "domain-id", domainId)
        {
            _internalClient = internalClient;
        }
        public ITenanciesTenancyIdDomainsDomainIdRestoreNode Restore { get { return new TenanciesTenancyIdDomainsDomainIdRestoreNode(this, _internalClient); } }
        public ITenanciesTenancyIdDomainsDomainIdVerifyNode Verify { get { return new TenanciesTenancyIdDomainsDomainIdVerifyNode(this, _internalClient); } }
        public ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdDomainsDomainIdNodeRequestBinder(_internalClient, GetPath());
        }
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdDomainsDomainIdNodeRequestBinder : ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder
    {
        private InternalBifrostClient _internalClient;
        private string _route;
        private string _select;
        private string _expand;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        public TenanciesTenancyIdDomainsDomainIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Select(string? select)
        {
            _select = select;
            return this;
        }

        public ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Expand(string? expand)
        {
            _expand = expand;
            return this;
        }

        public ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder OrderBy(string? orderBy)
        {
            _orderBy = orderBy;
            return this;
        }

        public ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }

        public ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }

        public ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        public ITenanciesTenancyIdDomainsDomainIdNodeGetRequestSender Get()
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
            return new TenanciesTenancyIdDomainsDomainIdNodeGetRequestSender(_internalClient, request);
        }
        public ITenanciesTenancyIdDomainsDomainIdNodePatchRequestSender Patch(TenancyDomainsPatchRequest body)
        {
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, _route + queryParams, "1", false, body, "application/json");
            return new TenanciesTenancyIdDomainsDomainIdNodePatchRequestSender(_internalClient, request);
        }
        public ITenanciesTenancyIdDomainsDomainIdNodeDeleteRequestSender Delete()
        {
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Delete, _route + queryParams, "1", false);
            return new TenanciesTenancyIdDomainsDomainIdNodeDeleteRequestSender(_internalClient, request);
        }
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdDomainsDomainIdNodeGetRequestSender : ITenanciesTenancyIdDomainsDomainIdNodeGetRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;

        public TenanciesTenancyIdDomainsDomainIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        private Func<RequestMessage, Task<Models.TenancyDomain>>? _customGetAsync { get; set; }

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
            if (_customGetAsync != null)
                return await _customGetAsync(Request);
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


    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdDomainsDomainIdNodePatchRequestSender : ITenanciesTenancyIdDomainsDomainIdNodePatchRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;

        public TenanciesTenancyIdDomainsDomainIdNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        private Func<RequestMessage, Task<Models.TenancyDomain>>? _customPatchAsync { get; set; }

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
            if (_customPatchAsync != null)
                return await _customPatchAsync(Request);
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
