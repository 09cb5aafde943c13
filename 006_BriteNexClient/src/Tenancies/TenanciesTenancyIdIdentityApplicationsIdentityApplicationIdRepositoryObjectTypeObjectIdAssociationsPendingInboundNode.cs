using BriteNex.Client.Options;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies
{
    #region Nodes

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "pending-inbound")
        {
            _client = internalClient;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder(_client, GetPath());
        }
    }

    #endregion
    #if false // these interfaces stand complete in their own I*.cs files
    #region Interfaces

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder
    {
        /// <summary>Query parameter: $select</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Select(string select);
        /// <summary>Query parameter: $filter</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Filter(string filter);
        /// <summary>Query parameter: $orderBy</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder OrderBy(string orderBy);
        /// <summary>Query parameter: $top</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Top(int top);
        /// <summary>Query parameter: $skip</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Skip(int skip);
        /// <summary>Query parameter: $count</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Count(bool count);

        /// <summary>
        /// Retrieve all pending inbound associations by object ID
        /// GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/associations/pendingInbound
        /// Operation: RepositoryAssociationsPendingInbound_GetAll
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeGetRequestSender Get();
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeGetRequestSender : IRequestSender
    {
        Task<RepositoryAssociationsPendingInboundGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    #endregion
    #endif
    #region Request Builders

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder
    {
        private readonly InternalBifrostClient _client;
        private readonly string _route;
        private string _select;
        private string _filter;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _client = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Select(string select) { _select = select; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Filter(string filter) { _filter = filter; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder OrderBy(string orderBy) { _orderBy = orderBy; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Top(int top) { _top = top; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Skip(int skip) { _skip = skip; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Count(bool count) { _count = count; return this; }


        /// <summary>Operation: RepositoryAssociationsPendingInbound_GetAll — GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/associations/pendingInbound</summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeGetRequestSender Get()
        {
            var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?> { ["$select"] = _select, ["$filter"] = _filter, ["$orderBy"] = _orderBy, ["$top"] = _top, ["$skip"] = _skip, ["$count"] = _count });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeGetRequestSender(_client, request);
        }
    }

    #endregion
    #region Request Senders

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeGetRequestSender
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _client = internalClient;
            Request = request;
            Options = _client.Options;
            ServiceProvider = _client.ServiceProvider;
        }

        private Func<RequestMessage, Task<RepositoryAssociationsPendingInboundGetAllResponse>> customGetAsync { get; set; }
        public RequestMessage Request { get; }
        public BifrostClientOptions Options { get; }
        public IServiceProvider ServiceProvider { get; }

        public async Task<RepositoryAssociationsPendingInboundGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync != null)
                return await customGetAsync(Request);
            return await _client.SendAsync<RepositoryAssociationsPendingInboundGetAllResponse>(Request, cancellationToken);
        }

        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _client.SendRawAsync(Request, cancellationToken);
        }
    }

    #endregion
}
