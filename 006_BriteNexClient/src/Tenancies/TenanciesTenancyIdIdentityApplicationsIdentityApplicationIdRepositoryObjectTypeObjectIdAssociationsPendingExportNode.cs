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
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "pending-export")
        {
            _client = internalClient;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder(_client, GetPath());
        }
    }

    #endregion
    #if false // these interfaces stand complete in their own I*.cs files
    #region Interfaces

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder
    {
        /// <summary>Query parameter: $select</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Select(string select);
        /// <summary>Query parameter: $filter</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Filter(string filter);
        /// <summary>Query parameter: $orderBy</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder OrderBy(string orderBy);
        /// <summary>Query parameter: $top</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Top(int top);
        /// <summary>Query parameter: $skip</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Skip(int skip);
        /// <summary>Query parameter: $count</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Count(bool count);

        /// <summary>
        /// Retrieve all pending export associations by object ID
        /// GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/associations/pendingExport
        /// Operation: RepositoryAssociationsPendingExport_GetAll
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeGetRequestSender Get();
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeGetRequestSender : IRequestSender
    {
        Task<RepositoryAssociationsPendingExportGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    #endregion
    #endif
    #region Request Builders

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder
    {
        private readonly InternalBifrostClient _client;
        private readonly string _route;
        private string _select;
        private string _filter;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _client = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Select(string select) { _select = select; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Filter(string filter) { _filter = filter; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder OrderBy(string orderBy) { _orderBy = orderBy; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Top(int top) { _top = top; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Skip(int skip) { _skip = skip; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Count(bool count) { _count = count; return this; }


        /// <summary>Operation: RepositoryAssociationsPendingExport_GetAll — GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/associations/pendingExport</summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeGetRequestSender Get()
        {
            var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?> { ["$select"] = _select, ["$filter"] = _filter, ["$orderBy"] = _orderBy, ["$top"] = _top, ["$skip"] = _skip, ["$count"] = _count });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeGetRequestSender(_client, request);
        }
    }

    #endregion
    #region Request Senders

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeGetRequestSender
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _client = internalClient;
            Request = request;
            Options = _client.Options;
            ServiceProvider = _client.ServiceProvider;
        }

        private Func<RequestMessage, Task<RepositoryAssociationsPendingExportGetAllResponse>> customGetAsync { get; set; }
        public RequestMessage Request { get; }
        public BifrostClientOptions Options { get; }
        public IServiceProvider ServiceProvider { get; }

        public async Task<RepositoryAssociationsPendingExportGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync != null)
                return await customGetAsync(Request);
            return await _client.SendAsync<RepositoryAssociationsPendingExportGetAllResponse>(Request, cancellationToken);
        }

        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _client.SendRawAsync(Request, cancellationToken);
        }
    }

    #endregion
}
