using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies
{
    #if false // these interfaces stand complete in their own I*.cs files
    #region Interfaces

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder
    {
        /// <summary>Query parameter: attribute</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Attribute(string attribute);
        /// <summary>Query parameter: $select</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Select(string select);
        /// <summary>Query parameter: $filter</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Filter(string filter);
        /// <summary>Query parameter: $orderBy</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder OrderBy(string orderBy);
        /// <summary>Query parameter: $top</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Top(int top);
        /// <summary>Query parameter: $skip</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Skip(int skip);
        /// <summary>Query parameter: $count</summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Count(bool count);

        /// <summary>
        /// Retrieves all associations where the object is either the source or the target
        /// GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/associations
        /// Operation: RepositoryAssociations_GetAll
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeGetRequestSender Get();
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeGetRequestSender : IRequestSender
    {
        Task<RepositoryAssociationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNode : IPathNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Request();
    }

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNode : IPathNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Request();
    }

    #endregion
    #endif
    #region Request Builders

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder
    {
        private readonly InternalBifrostClient _client;
        private readonly string _route;
        private string _attribute;
        private string _select;
        private string _filter;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _client = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Attribute(string attribute) { _attribute = attribute; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Select(string select) { _select = select; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Filter(string filter) { _filter = filter; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder OrderBy(string orderBy) { _orderBy = orderBy; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Top(int top) { _top = top; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Skip(int skip) { _skip = skip; return this; }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Count(bool count) { _count = count; return this; }


        /// <summary>Operation: RepositoryAssociations_GetAll — GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/associations</summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeGetRequestSender Get()
        {
            var queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?> { ["attribute"] = _attribute, ["$select"] = _select, ["$filter"] = _filter, ["$orderBy"] = _orderBy, ["$top"] = _top, ["$skip"] = _skip, ["$count"] = _count });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeGetRequestSender(_client, request);
        }
    }

    #endregion
    #region Request Senders

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeGetRequestSender
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _client = internalClient;
            Request = request;
            Options = _client.Options;
            ServiceProvider = _client.ServiceProvider;
        }

        private Func<RequestMessage, Task<RepositoryAssociationsGetAllResponse>> customGetAsync { get; set; }
        public RequestMessage Request { get; }
        public BifrostClientOptions Options { get; }
        public IServiceProvider ServiceProvider { get; }

        public async Task<RepositoryAssociationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync != null)
                return await customGetAsync(Request);
            return await _client.SendAsync<RepositoryAssociationsGetAllResponse>(Request, cancellationToken);
        }

        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _client.SendRawAsync(Request, cancellationToken);
        }
    }

    #endregion
}
