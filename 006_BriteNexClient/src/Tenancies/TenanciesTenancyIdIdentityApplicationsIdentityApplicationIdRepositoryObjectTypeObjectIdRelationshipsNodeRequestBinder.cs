using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies
{
    #region Binder
    /// <summary>
    /// Request builder for  operations.
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        /// <summary>
        /// Each query field starts null and stays null until its setter is called. A later call to
        /// the same setter replaces the earlier value instead of combining with it.
        /// </summary>
        private string _attribute;
        private string _select;
        private string _filter;
        private string _orderBy;
        /// <summary>
        /// These are nullable, so an unset value can be told apart from an explicit 0 or false.
        /// </summary>
        private int? _top;
        private int? _skip;
        private bool? _count;
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder class.
        /// 
        /// </summary>
        /// <param name="internalClient">The internal service client.</param>
        /// <param name="route">The route data for the request.</param>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            this._internalClient = internalClient;
            this._route = route;
        }
        /// <summary>
        /// <p>Attribute Name</p>
        /// </summary>
        /// <param name="attribute">Optioanal Attribute</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Attribute(string attribute)
        {
            // The builder returns itself so that calls can be chained. Every chained call mutates
            // this same instance.
            this._attribute = attribute;
            return this;
        }
        /// <summary>
        /// <p>Select properties to be returned</p>
        /// </summary>
        /// <param name="select">Optioanal Select</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }
        /// <summary>
        /// <p>Filter items by property values</p>
        /// </summary>
        /// <param name="filter">Optioanal Filter</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Filter(string filter)
        {
            this._filter = filter;
            return this;
        }
        /// <summary>
        /// <p>Order items by property values</p>
        /// </summary>
        /// <param name="orderBy">Optioanal OrderBy</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }
        /// <summary>
        /// <p>Number of entities to return</p>
        /// </summary>
        /// <param name="top">Optioanal Top</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Top(int top)
        {
            // No range check is done here. A negative or zero value is passed through as given.
            this._top = top;
            return this;
        }
        /// <summary>
        /// <p>Eliminates the specified number of items</p>
        /// </summary>
        /// <param name="skip">Optioanal Skip</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Skip(int skip)
        {
            // No range check is done here either. For example, Skip(20).Top(10) asks for the third
            // page of ten.
            this._skip = skip;
            return this;
        }
        /// <summary>
        /// <p>Return count of items</p>
        /// </summary>
        /// <param name="count">Optioanal Count</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Count(bool count)
        {
            // Storing false is different from never calling Count: the field becomes false instead
            // of staying null.
            this._count = count;
            return this;
        }
        /// <summary>
        /// Creates a Get request.
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeGetRequestSender Get()
        {
            string queryParams = string.Empty;
            // The keys are written into a collection initializer, so a repeated key would throw
            // ArgumentException when Get() runs rather than at compile time. Keep each query name
            // unique when adding parameters.
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
                { "attribute", _attribute },
                { "$select", _select },
                { "$filter", _filter },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count },
            });
            // The request is built from the field values at this moment, so setter calls made
            // after Get() do not change the returned sender. Calling Get() again builds a second
            // request from the current values.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeGetRequestSender(_internalClient, req);
        }
    }
    #endregion

    #region GetRequestSender
    /// <summary>
    /// Request sender for Get operations.
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Gets or sets an optional method that overrides the default behavior of ExecuteAsync. This can be used for mocking.
        /// 
        /// </summary>
        private Func<RequestMessage, Task<RepositoryRelationshipsGetAllResponse>> customGetAsync { get; set; }
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeGetRequestSender class with the specified internal client and request message.
        /// 
        /// </summary>
        /// <param name="internalClient">The internal service client.</param>
        /// <param name="request">The request message.</param>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            this.Request = request;
            // Options and ServiceProvider are read from the client once, here. The sender keeps
            // these references for its whole lifetime.
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }
        /// <summary>
        /// Executes the Get request asynchronously and returns the result.
        /// 
        /// </summary>
        public async Task<RepositoryRelationshipsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            // When the override is set, the request goes to it instead of the client, and the
            // cancellation token is not passed along.
            if (customGetAsync != null)
                return await customGetAsync(Request);
            return await _internalClient.SendAsync<RepositoryRelationshipsGetAllResponse>(Request, cancellationToken);
        }
        /// <summary>
        /// Executes the Get request and returns the raw HTTP response.
        /// 
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // This path always goes to the client, even when an override is set. It returns the
            // response without deserializing it.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken);
        }
        /// <summary>
        /// Gets the request message.
        /// 
        /// </summary>
        public RequestMessage Request { get; }
        /// <summary>
        /// Gets the Bifrost client options.
        /// 
        /// </summary>
        public BifrostClientOptions Options { get; }
        /// <summary>
        /// Gets the service provider.
        /// 
        /// </summary>
        public IServiceProvider ServiceProvider { get; }
    }
    #endregion

    #region PendingExportNode
    /// <summary>
    /// Request node for all commands under .
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "pending-export")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Request builder for  operations.
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Request()
        {
            // The route comes from this node's path when Request() is called, and each call
            // returns a new binder with empty query state.
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder(this._internalClient, GetPath());
        }
    }
    #endregion

    #region Binder
    /// <summary>
    /// Request builder for  operations.
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string _select;
        private string _filter;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder class.
        /// 
        /// </summary>
        /// <param name="internalClient">The internal service client.</param>
        /// <param name="route">The route data for the request.</param>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            this._internalClient = internalClient;
            this._route = route;
        }
        /// <summary>
        /// <p>Select properties to be returned</p>
        /// </summary>
        /// <param name="select">Optioanal Select</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }
        /// <summary>
        /// <p>Filter items by property values</p>
        /// </summary>
        /// <param name="filter">Optioanal Filter</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Filter(string filter)
        {
            this._filter = filter;
            return this;
        }
        /// <summary>
        /// <p>Order items by property values</p>
        /// </summary>
        /// <param name="orderBy">Optioanal OrderBy</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }
        /// <summary>
        /// <p>Number of entities to return</p>
        /// </summary>
        /// <param name="top">Optioanal Top</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Top(int top)
        {
            this._top = top;
            return this;
        }
        /// <summary>
        /// <p>Eliminates the specified number of items</p>
        /// </summary>
        /// <param name="skip">Optioanal Skip</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Skip(int skip)
        {
            this._skip = skip;
            return this;
        }
        /// <summary>
        /// <p>Return count of items</p>
        /// </summary>
        /// <param name="count">Optioanal Count</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Count(bool count)
        {
            this._count = count;
            return this;
        }
        /// <summary>
        /// Creates a Get request.
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeGetRequestSender Get()
        {
            // The same rules apply as in the relationships binder, except that there is no
            // attribute parameter. Each key must stay unique.
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
                { "$select", _select },
                { "$filter", _filter },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count },
            });
            // This request is also fixed when Get() returns, so later setter calls do not change
            // it.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeGetRequestSender(_internalClient, req);
        }
    }
    #endregion

    #region GetRequestSender
    /// <summary>
    /// Request sender for Get operations.
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Gets or sets an optional method that overrides the default behavior of ExecuteAsync. This can be used for mocking.
        /// 
        /// </summary>
        private Func<RequestMessage, Task<RepositoryRelationshipsPendingExportGetAllResponse>> customGetAsync { get; set; }
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeGetRequestSender class with the specified internal client and request message.
        /// 
        /// </summary>
        /// <param name="internalClient">The internal service client.</param>
        /// <param name="request">The request message.</param>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            this.Request = request;
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }
        /// <summary>
        /// Executes the Get request asynchronously and returns the result.
        /// 
        /// </summary>
        public async Task<RepositoryRelationshipsPendingExportGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            // An override bypasses the client and ignores the cancellation token.
            if (customGetAsync != null)
                return await customGetAsync(Request);
            return await _internalClient.SendAsync<RepositoryRelationshipsPendingExportGetAllResponse>(Request, cancellationToken);
        }
        /// <summary>
        /// Executes the Get request and returns the raw HTTP response.
        /// 
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // The raw path never uses the override.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken);
        }
        /// <summary>
        /// Gets the request message.
        /// 
        /// </summary>
        public RequestMessage Request { get; }
        /// <summary>
        /// Gets the Bifrost client options.
        /// 
        /// </summary>
        public BifrostClientOptions Options { get; }
        /// <summary>
        /// Gets the service provider.
        /// 
        /// </summary>
        public IServiceProvider ServiceProvider { get; }
    }
    #endregion

    #region PendingInboundNode
    /// <summary>
    /// Request node for all commands under .
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "pending-inbound")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Request builder for  operations.
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Request()
        {
            // Each call returns a fresh binder built on this node's path.
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder(this._internalClient, GetPath());
        }
    }
    #endregion

    #region Binder
    /// <summary>
    /// Request builder for  operations.
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string _select;
        private string _filter;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder class.
        /// 
        /// </summary>
        /// <param name="internalClient">The internal service client.</param>
        /// <param name="route">The route data for the request.</param>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            this._internalClient = internalClient;
            this._route = route;
        }
        /// <summary>
        /// <p>Select properties to be returned</p>
        /// </summary>
        /// <param name="select">Optioanal Select</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }
        /// <summary>
        /// <p>Filter items by property values</p>
        /// </summary>
        /// <param name="filter">Optioanal Filter</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Filter(string filter)
        {
            this._filter = filter;
            return this;
        }
        /// <summary>
        /// <p>Order items by property values</p>
        /// </summary>
        /// <param name="orderBy">Optioanal OrderBy</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }
        /// <summary>
        /// <p>Number of entities to return</p>
        /// </summary>
        /// <param name="top">Optioanal Top</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Top(int top)
        {
            this._top = top;
            return this;
        }
        /// <summary>
        /// <p>Eliminates the specified number of items</p>
        /// </summary>
        /// <param name="skip">Optioanal Skip</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Skip(int skip)
        {
            this._skip = skip;
            return this;
        }
        /// <summary>
        /// <p>Return count of items</p>
        /// </summary>
        /// <param name="count">Optioanal Count</param>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Count(bool count)
        {
            this._count = count;
            return this;
        }
        /// <summary>
        /// Creates a Get request.
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeGetRequestSender Get()
        {
            // The rules match the pending-export binder. Keys must stay unique, and unset fields
            // keep their null values.
            string queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
                { "$select", _select },
                { "$filter", _filter },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count },
            });
            // The request is built from the values at this moment, so later setter calls do not
            // affect it.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeGetRequestSender(_internalClient, req);
        }
    }
    #endregion

    #region GetRequestSender
    /// <summary>
    /// Request sender for Get operations.
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Gets or sets an optional method that overrides the default behavior of ExecuteAsync. This can be used for mocking.
        /// 
        /// </summary>
        private Func<RequestMessage, Task<RepositoryRelationshipsPendingInboundGetAllResponse>> customGetAsync { get; set; }
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeGetRequestSender class with the specified internal client and request message.
        /// 
        /// </summary>
        /// <param name="internalClient">The internal service client.</param>
        /// <param name="request">The request message.</param>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            this.Request = request;
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }
        /// <summary>
        /// Executes the Get request asynchronously and returns the result.
        /// 
        /// </summary>
        public async Task<RepositoryRelationshipsPendingInboundGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            // An override bypasses the client and ignores the cancellation token.
            if (customGetAsync != null)
                return await customGetAsync(Request);
            return await _internalClient.SendAsync<RepositoryRelationshipsPendingInboundGetAllResponse>(Request, cancellationToken);
        }
        /// <summary>
        /// Executes the Get request and returns the raw HTTP response.
        /// 
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // The raw path never uses the override.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken);
        }
        /// <summary>
        /// Gets the request message.
        /// 
        /// </summary>
        public RequestMessage Request { get; }
        /// <summary>
        /// Gets the Bifrost client options.
        /// 
        /// </summary>
        public BifrostClientOptions Options { get; }
        /// <summary>
        /// Gets the service provider.
        /// 
        /// </summary>
        public IServiceProvider ServiceProvider { get; }
    }
    #endregion

    #region SynchronizeFlowNode
    /// <summary>
    /// Request node for all commands under .
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNode
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNode class.
        /// 
        /// </summary>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNode(TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNode parent, string flow, InternalBifrostClient internalClient) : base(parent, "flow", flow)
        {
            this._internalClient = internalClient;
        }
        /// <summary>
        /// Request builder for  operations.
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodeRequestBinder Request()
        {
            // The route is taken from GetPath() at the time Request() is called.
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodeRequestBinder(this._internalClient, GetPath());
        }
    }
    #endregion

    #region Binder
    /// <summary>
    /// Request builder for  operations.
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodeRequestBinder class.
        /// 
        /// </summary>
        /// <param name="internalClient">The internal service client.</param>
        /// <param name="route">The route data for the request.</param>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            this._internalClient = internalClient;
            this._route = route;
        }
        /// <summary>
        /// Creates a Post request.
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodePostRequestSender Post(IdxSingleObjectSynchronizationFlow body)
        {
            string queryParams = string.Empty;
            // No query parameters are defined for this operation, so the dictionary stays empty.
            // It still goes through the same builder, so adding a parameter later only means
            // adding a key here.
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
            });
            // The body travels with the request as JSON. The request is built once here, so
            // changing the body object afterwards is not guaranteed to be reflected.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, body, "application/json");
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodePostRequestSender(_internalClient, req);
        }
    }
    #endregion

    #region PostRequestSender
    /// <summary>
    /// Request sender for Post operations.
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodePostRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodePostRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Gets or sets an optional method that overrides the default behavior of ExecuteAsync. This can be used for mocking.
        /// 
        /// </summary>
        private Func<RequestMessage, Task<IdxSynchronizationResult>> customPostAsync { get; set; }
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodePostRequestSender class with the specified internal client and request message.
        /// 
        /// </summary>
        /// <param name="internalClient">The internal service client.</param>
        /// <param name="request">The request message.</param>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            this.Request = request;
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }
        /// <summary>
        /// Executes the Post request asynchronously and returns the result.
        /// 
        /// </summary>
        public async Task<IdxSynchronizationResult> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            // An override bypasses the client and ignores the cancellation token.
            if (customPostAsync != null)
                return await customPostAsync(Request);
            return await _internalClient.SendAsync<IdxSynchronizationResult>(Request, cancellationToken);
        }
        /// <summary>
        /// Executes the Post request and returns the raw HTTP response.
        /// 
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // The raw path never uses the override and does not deserialize the result.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken);
        }
        /// <summary>
        /// Gets the request message.
        /// 
        /// </summary>
        public RequestMessage Request { get; }
        /// <summary>
        /// Gets the Bifrost client options.
        /// 
        /// </summary>
        public BifrostClientOptions Options { get; }
        /// <summary>
        /// Gets the service provider.
        /// 
        /// </summary>
        public IServiceProvider ServiceProvider { get; }
    }
    #endregion

    #region Binder
    /// <summary>
    /// Request builder for  operations.
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodeRequestBinder class.
        /// 
        /// </summary>
        /// <param name="internalClient">The internal service client.</param>
        /// <param name="route">The route data for the request.</param>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodeRequestBinder(
            InternalBifrostClient internalClient,
            string route)
        {
            this._internalClient = internalClient;
            this._route = route;
        }
        /// <summary>
        /// Creates a Post request.
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodePostRequestSender Post(IdxSingleObjectSynchronization body)
        {
            string queryParams = string.Empty;
            // No query parameters are defined for this operation. The empty dictionary keeps the
            // same shape as the other binders.
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
            });
            // This is the same POST pattern as the flow variant, but it carries the plain
            // single-object body type.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, body, "application/json");
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodePostRequestSender(_internalClient, req);
        }
    }
    #endregion

    #region PostRequestSender
    /// <summary>
    /// Request sender for Post operations.
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodePostRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodePostRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Gets or sets an optional method that overrides the default behavior of ExecuteAsync. This can be used for mocking.
        /// 
        /// </summary>
        private Func<RequestMessage, Task<IdxSynchronizationResult>> customPostAsync { get; set; }
        /// <summary>
        /// Initializes a new instance of the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodePostRequestSender class with the specified internal client and request message.
        /// 
        /// </summary>
        /// <param name="internalClient">The internal service client.</param>
        /// <param name="request">The request message.</param>
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            this.Request = request;
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }
        /// <summary>
        /// Executes the Post request asynchronously and returns the result.
        /// 
        /// </summary>
        public async Task<IdxSynchronizationResult> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            // An override bypasses the client and ignores the cancellation token.
            if (customPostAsync != null)
                return await customPostAsync(Request);
            return await _internalClient.SendAsync<IdxSynchronizationResult>(Request, cancellationToken);
        }
        /// <summary>
        /// Executes the Post request and returns the raw HTTP response.
        /// 
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // The raw path never uses the override.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken);
        }
        /// <summary>
        /// Gets the request message.
        /// 
        /// </summary>
        public RequestMessage Request { get; }
        /// <summary>
        /// Gets the Bifrost client options.
        /// 
        /// </summary>
        public BifrostClientOptions Options { get; }
        /// <summary>
        /// Gets the service provider.
        /// 
        /// </summary>
        public IServiceProvider ServiceProvider { get; }
    }
    #endregion

    #region SynchronizeNode
    /// <summary>
    /// Request node for all commands under .
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "synchronize")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Node for the Flow path segment
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNode this[string Flow]
        {
            get
            {
                // A new flow node is created on every indexer access. The Flow value is handed to
                // the node's constructor as given, with no check for null or empty.
                return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNode(this, Flow, this._internalClient);
            }
        }
        /// <summary>
        /// Request builder for  operations.
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodeRequestBinder Request()
        {
            // Each call returns a new binder for this node's path.
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodeRequestBinder(this._internalClient, GetPath());
        }
    }
    #endregion

    #region PendingExportNode
    /// <summary>
    /// Request node for all commands under .
    /// 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "pending-export")
        {
            _internalClient = internalClient;
        }
        /// <summary>
        /// Request builder for  operations.
        /// 
        /// </summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Request()
        {
            // Each call returns a new binder rooted at this node's path.
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder(this._internalClient, GetPath());
        }
    }
    #endregion
}
