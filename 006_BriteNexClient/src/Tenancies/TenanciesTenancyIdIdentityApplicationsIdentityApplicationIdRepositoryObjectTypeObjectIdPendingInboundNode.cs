using BriteNex.Client.Options;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using BriteNex.Client.Models;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies
{
    #region Nodes

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "pending-inbound")
        {
            _client = internalClient;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder(_client, GetPath());
        }
    }

    #endregion
    #if false // these interfaces stand complete in their own I*.cs files
    #region Interfaces

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder
    {
        /// <summary>Query parameter: attributes</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder Attributes(string attributes);
        /// <summary>Query parameter: $select</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder Select(string select);
        /// <summary>Query parameter: $expand</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Retrieves an object by it's id
        /// GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/pendingInbound
        /// Operation: AppRepoPendingInbound_GetSingle
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeGetRequestSender Get();
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeGetRequestSender : IRequestSender
    {
        Task<AppRepoObject> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    #endregion
    #endif
    #region Request Builders

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder
    {
        private readonly InternalBifrostClient _client;
        private readonly string _route;
        private string _attributes;
        private string _select;
        private string _expand;

        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _client = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder Attributes(string attributes) { _attributes = attributes; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder Select(string select) { _select = select; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder Expand(string expand) { _expand = expand; return this; }


        /// <summary>Operation: AppRepoPendingInbound_GetSingle — GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/pendingInbound</summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeGetRequestSender Get()
        {
            var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?> { ["attributes"] = _attributes, ["$select"] = _select, ["$expand"] = _expand });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeGetRequestSender(_client, request);
        }
    }

    #endregion
    #region Request Senders

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeGetRequestSender
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _client = internalClient;
            Request = request;
            Options = _client.Options;
            ServiceProvider = _client.ServiceProvider;
        }

        private Func<RequestMessage, Task<AppRepoObject>> customGetAsync { get; set; }
        public RequestMessage Request { get; }
        public BifrostClientOptions Options { get; }
        public IServiceProvider ServiceProvider { get; }

        public async Task<AppRepoObject> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync != null)
                return await customGetAsync(Request);
            return await _client.SendAsync<AppRepoObject>(Request, cancellationToken);
        }

        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _client.SendRawAsync(Request, cancellationToken);
        }
    }

    #endregion
}
