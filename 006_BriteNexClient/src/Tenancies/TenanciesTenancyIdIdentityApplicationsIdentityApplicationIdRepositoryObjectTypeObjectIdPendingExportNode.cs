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
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "pending-export")
        {
            _client = internalClient;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder(_client, GetPath());
        }
    }

    #endregion
    #if false // these interfaces stand complete in their own I*.cs files
    #region Interfaces

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder
    {
        /// <summary>Query parameter: attributes</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder Attributes(string attributes);
        /// <summary>Query parameter: $select</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder Select(string select);
        /// <summary>Query parameter: $expand</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Retrieves an object by it's id
        /// GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/pendingExport
        /// Operation: AppRepoPendingExport_GetSingle
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeGetRequestSender Get();
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeGetRequestSender : IRequestSender
    {
        Task<AppRepoObject> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    #endregion
    #endif
    #region Request Builders

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder
    {
        private readonly InternalBifrostClient _client;
        private readonly string _route;
        private string _attributes;
        private string _select;
        private string _expand;

        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _client = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder Attributes(string attributes) { _attributes = attributes; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder Select(string select) { _select = select; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder Expand(string expand) { _expand = expand; return this; }


        /// <summary>Operation: AppRepoPendingExport_GetSingle — GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/pendingExport</summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeGetRequestSender Get()
        {
            var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?> { ["attributes"] = _attributes, ["$select"] = _select, ["$expand"] = _expand });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeGetRequestSender(_client, request);
        }
    }

    #endregion
    #region Request Senders

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeGetRequestSender
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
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
