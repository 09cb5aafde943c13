using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.CodeDom.Compiler;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Admins
{
    /// <summary>
    /// Request node for AdminsNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class AdminsNode : RequestNode, IAdminsNode
    {
        private readonly InternalBifrostClient _internalClient;
        public AdminsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "admins")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Indexer access to AdminsCloudVaultIdNode for keyed access.
        /// </summary>
        public IAdminsCloudVaultIdNode this[Guid CloudVaultId] => new AdminsCloudVaultIdNode(this, CloudVaultId, _internalClient);
        /// <summary>
        /// Lookup sub-route.
        /// </summary>
        public IAdminsLookupNode Lookup => new AdminsLookupNode(this, _internalClient);
    }
    
    /// <summary>
    /// Request node for AdminsCloudVaultIdNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class AdminsCloudVaultIdNode : RequestNode, IAdminsCloudVaultIdNode
    {
        private readonly InternalBifrostClient _internalClient;
        public AdminsCloudVaultIdNode(RequestNode? parent, Guid cloudVaultId, InternalBifrostClient internalClient) : base(parent, "cloud-vault-id", cloudVaultId)
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Invitations sub-route.
        /// </summary>
        public IAdminsCloudVaultIdInvitationsNode Invitations => new AdminsCloudVaultIdInvitationsNode(this, _internalClient);
        /// <summary>
        /// Tenancylinks sub-route.
        /// </summary>
        public IAdminsCloudVaultIdTenancylinksNode Tenancylinks => new AdminsCloudVaultIdTenancylinksNode(this, _internalClient);
        /// <summary>
        /// Creates a request binder for this route.
        /// </summary>
        public IAdminsCloudVaultIdNodeRequestBinder Request()
        {
            return new AdminsCloudVaultIdNodeRequestBinder(_internalClient, GetPath());
        }
    }
    
    /// <summary>
    /// Request binder for AdminsCloudVaultIdNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class AdminsCloudVaultIdNodeRequestBinder : IAdminsCloudVaultIdNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _select;
        private string? _expand;
        private string? _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;
        public AdminsCloudVaultIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <summary>
        /// Sets query parameter: $select
        /// </summary>
        public IAdminsCloudVaultIdNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $expand
        /// </summary>
        public IAdminsCloudVaultIdNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $orderBy
        /// </summary>
        public IAdminsCloudVaultIdNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $top
        /// </summary>
        public IAdminsCloudVaultIdNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $skip
        /// </summary>
        public IAdminsCloudVaultIdNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $count
        /// </summary>
        public IAdminsCloudVaultIdNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        /// <summary>
        /// Creates a sender for a GET request.
        /// </summary>
        public IAdminsCloudVaultIdNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{{"$select", _select}, {"$expand", _expand}, {"$orderBy", _orderBy}, {"$top", _top}, {"$skip", _skip}, {"$count", _count}});
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false, null, null, false, false, null);
            return new AdminsCloudVaultIdNodeGetRequestSender(_internalClient, request);
        }
    }
    
    /// <summary>
    /// Fluent request sender for GET operations on AdminsCloudVaultIdNode.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class AdminsCloudVaultIdNodeGetRequestSender : IAdminsCloudVaultIdNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        public AdminsCloudVaultIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        private Func<RequestMessage, Task<EntityAdmin>>? customGetAsync { get; set; }
        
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
        
        public async Task<EntityAdmin> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync is not null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<EntityAdmin>(Request, cancellationToken);
        }
        
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
    
    /// <summary>
    /// Request node for AdminsCloudVaultIdInvitationsNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class AdminsCloudVaultIdInvitationsNode : RequestNode, IAdminsCloudVaultIdInvitationsNode
    {
        private readonly InternalBifrostClient _internalClient;
        public AdminsCloudVaultIdInvitationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "invitations")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Creates a request binder for this route.
        /// </summary>
        public IAdminsCloudVaultIdInvitationsNodeRequestBinder Request()
        {
            return new AdminsCloudVaultIdInvitationsNodeRequestBinder(_internalClient, GetPath());
        }
    }
    
    /// <summary>
    /// Request binder for AdminsCloudVaultIdInvitationsNode endpoints.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class AdminsCloudVaultIdInvitationsNodeRequestBinder : IAdminsCloudVaultIdInvitationsNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string? _select;
        private string? _expand;
        private string? _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;
        public AdminsCloudVaultIdInvitationsNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }
        /// <summary>
        /// Sets query parameter: $select
        /// </summary>
        public IAdminsCloudVaultIdInvitationsNodeRequestBinder Select(string select)
        {
            _select = select;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $expand
        /// </summary>
        public IAdminsCloudVaultIdInvitationsNodeRequestBinder Expand(string expand)
        {
            _expand = expand;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $orderBy
        /// </summary>
        public IAdminsCloudVaultIdInvitationsNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy = orderBy;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $top
        /// </summary>
        public IAdminsCloudVaultIdInvitationsNodeRequestBinder Top(int top)
        {
            _top = top;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $skip
        /// </summary>
        public IAdminsCloudVaultIdInvitationsNodeRequestBinder Skip(int skip)
        {
            _skip = skip;
            return this;
        }
        /// <summary>
        /// Sets query parameter: $count
        /// </summary>
        public IAdminsCloudVaultIdInvitationsNodeRequestBinder Count(bool count)
        {
            _count = count;
            return this;
        }
        /// <summary>
        /// Creates a sender for a GET request.
        /// </summary>
        public IAdminsCloudVaultIdInvitationsNodeGetRequestSender Get()
        {
            string queryString = string.Empty;
            queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>{{"$select", _select}, {"$expand", _expand}, {"$orderBy", _orderBy}, {"$top", _top}, {"$skip", _skip}, {"$count", _count}});
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false, null, null, false, false, null);
            return new AdminsCloudVaultIdInvitationsNodeGetRequestSender(_internalClient, request);
        }
    }
}
