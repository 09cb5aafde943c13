using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http;
using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.AlertTypes
{
    /// <summary>
    /// Request node for AlertTypesNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class AlertTypesNode : RequestNode, IAlertTypesNode
    {
        private readonly InternalBifrostClient _internalClient;
        public AlertTypesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "alert-types")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Creates a request binder for this route.
        /// </summary>
        public IAlertTypesNodeRequestBinder Request()
        {
            return new AlertTypesNodeRequestBinder(_internalClient, GetPath());
        }
    }
    
    /// <summary>
    /// Request binder for AlertTypesNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class AlertTypesNodeRequestBinder : IAlertTypesNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        public AlertTypesNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <summary>
        /// Creates a sender for a GET request.
        /// </summary>
        public IAlertTypesNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>());
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false, null, null, false, false, null);
            return new AlertTypesNodeGetRequestSender(_internalClient, request);
        }
    }
    
    /// <summary>
    /// Fluent request sender for GET operations on AlertTypesNode.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class AlertTypesNodeGetRequestSender : IAlertTypesNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        public AlertTypesNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        private Func<RequestMessage, Task<AlertTypesGetAllResponse>>? customGetAsync { get; set; }
        
        /// <summary>
        /// Gets the assembled request message.
        /// </summary>
        public RequestMessage Request { get; }
        
        /// <summary>
        /// Gets the client options used for this request.
        /// </summary>
        public Options.BifrostClientOptions Options { get; }
        
        /// <summary>
        /// Gets the service provider for dependency injection.
        /// </summary>
        public IServiceProvider ServiceProvider { get; }
        
        public async Task<AlertTypesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync is not null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<AlertTypesGetAllResponse>(Request, cancellationToken);
        }
        
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
}
