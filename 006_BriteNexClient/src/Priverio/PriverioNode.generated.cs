using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http;
using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;

namespace BriteNex.Client.Priverio
{
    /// <summary>
    /// Request node for PriverioNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class PriverioNode : RequestNode, IPriverioNode
    {
        private readonly InternalBifrostClient _internalClient;
        public PriverioNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "priverio")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// AzureApplications sub-route.
        /// </summary>
        public IPriverioAzureApplicationsNode AzureApplications => new PriverioAzureApplicationsNode(this, _internalClient);
        /// <summary>
        /// Startup sub-route.
        /// </summary>
        public IPriverioStartupNode Startup => new PriverioStartupNode(this, _internalClient);
    }
    
    /// <summary>
    /// Request node for PriverioAzureApplicationsNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class PriverioAzureApplicationsNode : RequestNode, IPriverioAzureApplicationsNode
    {
        private readonly InternalBifrostClient _internalClient;
        public PriverioAzureApplicationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "azure-applications")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Creates a request binder for this route.
        /// </summary>
        public IPriverioAzureApplicationsNodeRequestBinder Request()
        {
            return new PriverioAzureApplicationsNodeRequestBinder(_internalClient, GetPath());
        }
    }
    
    /// <summary>
    /// Request binder for PriverioAzureApplicationsNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioAzureApplicationsNodeRequestBinder : IPriverioAzureApplicationsNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        public PriverioAzureApplicationsNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <summary>
        /// Creates a sender for a GET request.
        /// </summary>
        public IPriverioAzureApplicationsNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>());
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false, null, null, false, false, null);
            return new PriverioAzureApplicationsNodeGetRequestSender(_internalClient, request);
        }
    }
    
    /// <summary>
    /// Fluent request sender for GET operations on PriverioAzureApplicationsNode.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioAzureApplicationsNodeGetRequestSender : IPriverioAzureApplicationsNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        public PriverioAzureApplicationsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        private Func<RequestMessage, Task<AzureApplicationsGetAllResponse>>? customGetAsync { get; set; }
        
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
        
        public async Task<AzureApplicationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync is not null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<AzureApplicationsGetAllResponse>(Request, cancellationToken);
        }
        
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
    
    /// <summary>
    /// Request node for PriverioStartupNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class PriverioStartupNode : RequestNode, IPriverioStartupNode
    {
        private readonly InternalBifrostClient _internalClient;
        public PriverioStartupNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "startup")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Creates a request binder for this route.
        /// </summary>
        public IPriverioStartupNodeRequestBinder Request()
        {
            return new PriverioStartupNodeRequestBinder(_internalClient, GetPath());
        }
    }
    
    /// <summary>
    /// Request binder for PriverioStartupNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioStartupNodeRequestBinder : IPriverioStartupNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _licenseKey;
        public PriverioStartupNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <summary>
        /// Sets query parameter: licenseKey
        /// </summary>
        public IPriverioStartupNodeRequestBinder LicenseKey(string licenseKey)
        {
            _licenseKey = licenseKey;
            return this;
        }
        /// <summary>
        /// Creates a sender for a GET request.
        /// </summary>
        public IPriverioStartupNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{{"licenseKey", _licenseKey}});
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false, null, null, true, true, "Jwks");
            return new PriverioStartupNodeGetRequestSender(_internalClient, request);
        }
    }
    
    /// <summary>
    /// Fluent request sender for GET operations on PriverioStartupNode.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioStartupNodeGetRequestSender : IPriverioStartupNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        public PriverioStartupNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        private Func<RequestMessage, Task<PriverioStartupPolicy>>? customGetAsync { get; set; }
        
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
        
        public async Task<PriverioStartupPolicy> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync is not null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<PriverioStartupPolicy>(Request, cancellationToken);
        }
        
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
}
