using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http;
using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Applicationtypes
{
    /// <summary>
    /// Request node for ApplicationtypesNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class ApplicationtypesNode : RequestNode, IApplicationtypesNode
    {
        private readonly InternalBifrostClient _internalClient;
        public ApplicationtypesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "applicationtypes")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Indexer access to ApplicationtypesApplicationTypeIdNode for keyed access.
        /// </summary>
        public IApplicationtypesApplicationTypeIdNode this[Guid ApplicationTypeId] => new ApplicationtypesApplicationTypeIdNode(this, ApplicationTypeId, _internalClient);
        /// <summary>
        /// Creates a request binder for this route.
        /// </summary>
        public IApplicationtypesNodeRequestBinder Request()
        {
            return new ApplicationtypesNodeRequestBinder(_internalClient, GetPath());
        }
    }
    
    /// <summary>
    /// Request binder for ApplicationtypesNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class ApplicationtypesNodeRequestBinder : IApplicationtypesNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _select;
        private string? _expand;
        private string? _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;
        public ApplicationtypesNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <summary>
        /// Sets query parameter: $select
        /// </summary>
        public IApplicationtypesNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $expand
        /// </summary>
        public IApplicationtypesNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $orderBy
        /// </summary>
        public IApplicationtypesNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $top
        /// </summary>
        public IApplicationtypesNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $skip
        /// </summary>
        public IApplicationtypesNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $count
        /// </summary>
        public IApplicationtypesNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        /// <summary>
        /// Creates a sender for a GET request.
        /// </summary>
        public IApplicationtypesNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{{"$select", _select}, {"$expand", _expand}, {"$orderBy", _orderBy}, {"$top", _top}, {"$skip", _skip}, {"$count", _count}});
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false, null, null, false, false, null);
            return new ApplicationtypesNodeGetRequestSender(_internalClient, request);
        }
    }
    
    /// <summary>
    /// Fluent request sender for GET operations on ApplicationtypesNode.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class ApplicationtypesNodeGetRequestSender : IApplicationtypesNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        public ApplicationtypesNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        private Func<RequestMessage, Task<ApplicationTypesGetAllResponse>>? customGetAsync { get; set; }
        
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
        
        public async Task<ApplicationTypesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync is not null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<ApplicationTypesGetAllResponse>(Request, cancellationToken);
        }
        
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
    
    /// <summary>
    /// Request node for ApplicationtypesApplicationTypeIdNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class ApplicationtypesApplicationTypeIdNode : RequestNode, IApplicationtypesApplicationTypeIdNode
    {
        private readonly InternalBifrostClient _internalClient;
        public ApplicationtypesApplicationTypeIdNode(RequestNode? parent, Guid applicationTypeId, InternalBifrostClient internalClient) : base(parent, "application-type-id", applicationTypeId)
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Creates a request binder for this route.
        /// </summary>
        public IApplicationtypesApplicationTypeIdNodeRequestBinder Request()
        {
            return new ApplicationtypesApplicationTypeIdNodeRequestBinder(_internalClient, GetPath());
        }
    }
    
    /// <summary>
    /// Request binder for ApplicationtypesApplicationTypeIdNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class ApplicationtypesApplicationTypeIdNodeRequestBinder : IApplicationtypesApplicationTypeIdNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _select;
        private string? _expand;
        private string? _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;
        public ApplicationtypesApplicationTypeIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <summary>
        /// Sets query parameter: $select
        /// </summary>
        public IApplicationtypesApplicationTypeIdNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $expand
        /// </summary>
        public IApplicationtypesApplicationTypeIdNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $orderBy
        /// </summary>
        public IApplicationtypesApplicationTypeIdNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $top
        /// </summary>
        public IApplicationtypesApplicationTypeIdNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $skip
        /// </summary>
        public IApplicationtypesApplicationTypeIdNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $count
        /// </summary>
        public IApplicationtypesApplicationTypeIdNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        /// <summary>
        /// Creates a sender for a GET request.
        /// </summary>
        public IApplicationtypesApplicationTypeIdNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{{"$select", _select}, {"$expand", _expand}, {"$orderBy", _orderBy}, {"$top", _top}, {"$skip", _skip}, {"$count", _count}});
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false, null, null, false, false, null);
            return new ApplicationtypesApplicationTypeIdNodeGetRequestSender(_internalClient, request);
        }
    }
    
    /// <summary>
    /// Fluent request sender for GET operations on ApplicationtypesApplicationTypeIdNode.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class ApplicationtypesApplicationTypeIdNodeGetRequestSender : IApplicationtypesApplicationTypeIdNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        public ApplicationtypesApplicationTypeIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        private Func<RequestMessage, Task<ApplicationType>>? customGetAsync { get; set; }
        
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
        
        public async Task<ApplicationType> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync is not null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<ApplicationType>(Request, cancellationToken);
        }
        
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
}
