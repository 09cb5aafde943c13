/*
 * Builds and sends HTTP requests for tenancy identity routes through a chain of objects. Node
 * classes derived from RequestNode stand for route segments; each exposes child nodes through
 * properties or indexers, and endpoint nodes add a Request() method. Request() hands the node's
 * GetPath() route to a binder, whose fluent setters store optional query values until Get() or
 * Post() turns them, plus any body, into a RequestMessage. The binder then returns a sender
 * holding that message, which executes it typed or raw. The one InternalBifrostClient passed to a
 * node is handed unchanged to every child, binder and sender built from it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Collects the optional query values for a GET on the identity schemas route. Each setter
    /// stores one value and returns the same instance, so calls chain. A repeated setter keeps only
    /// its last value: Top(10).Top(20) sends 20.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentitySchemasNodeRequestBinder : ITenanciesTenancyIdIdentitySchemasNodeRequestBinder
    {
        /// <summary>
        /// The binder's own building steps use only static InternalBifrostClient members; this
        /// instance is just passed on to the sender that executes the request.
        /// </summary>
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// The path captured from the creating node's GetPath(). Get() appends the query string to
        /// it and never alters it otherwise.
        /// </summary>
        private string _route;

        /// <summary>
        /// Every option is nullable or a reference, so a never-called setter leaves null. Get()
        /// still places that null in the dictionary under its key, and BuildQueryParams decides how
        /// null entries are treated.
        /// </summary>
        private IDxType? _idxType;
        private string _select;
        private string _expand;
        private string _filter;
        private string _orderBy;
        /// <summary>
        /// Nullable int so that an explicit Top(0) stays 0 and remains distinct from the null of a
        /// binder where Top was never called.
        /// </summary>
        private int? _top;
        private int? _skip;
        /// <summary>
        /// Count(false) is stored as false, not null, so an explicit false is passed on exactly
        /// like true.
        /// </summary>
        private bool? _count;

        public TenanciesTenancyIdIdentitySchemasNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>
        /// Its value goes out under the plain key idxType. It is the one option in this binder
        /// whose key has no dollar prefix.
        /// </summary>
        public ITenanciesTenancyIdIdentitySchemasNodeRequestBinder IdxType(IDxType idxType)
        {
            this._idxType = idxType;
            return this;
        }

        public ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }

        public ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }

        public ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Filter(string filter)
        {
            this._filter = filter;
            return this;
        }

        public ITenanciesTenancyIdIdentitySchemasNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }

        public ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Top(int top)
        {
            this._top = top;
            return this;
        }

        public ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Skip(int skip)
        {
            this._skip = skip;
            return this;
        }

        public ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Count(bool count)
        {
            this._count = count;
            return this;
        }

        /// <summary>
        /// Snapshots the option values at call time. The query string is built once here and handed
        /// to CreateRequest as part of a string, so setters called on this binder afterwards do not
        /// change the returned sender. Calling Get() again builds a new request with the current
        /// values.
        /// </summary>
        public ITenanciesTenancyIdIdentitySchemasNodeGetRequestSender Get()
        {
            var queryParams = string.Empty;
            // The keys are the exact query names sent, including the dollar prefixes and the
            // casing of $orderBy. Each value is its field boxed as object, so a nullable field
            // with no value arrives as null.
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
                { "idxType", _idxType },
                { "$select", _select },
                { "$expand", _expand },
                { "$filter", _filter },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count }
            });

            // The result of BuildQueryParams is concatenated directly onto the route with nothing
            // added between them. The remaining arguments are the same fixed values passed by
            // every GET binder in this file.
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
            // Only the client and the finished request are passed to the sender; the binder's
            // option fields play no further part.
            return new TenanciesTenancyIdIdentitySchemasNodeGetRequestSender(_internalClient, request);
        }
    }
    /// <summary>
    /// Holds one prepared GET request for the schemas route and executes it, either deserialized to
    /// SchemasGetAllResponse or as the raw HttpResponseMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentitySchemasNodeGetRequestSender : ITenanciesTenancyIdIdentitySchemasNodeGetRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// When this delegate is non-null, ExecuteAsync returns its result for the request instead
        /// of calling the client. ExecuteRawAsync never consults it.
        /// </summary>
        private Func<RequestMessage, Task<SchemasGetAllResponse>> customGetAsync { get; set; }

        public TenanciesTenancyIdIdentitySchemasNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            // Options and ServiceProvider are read from the client once, here, so this sender
            // keeps the references the client returned when the sender was constructed.
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }

        public RequestMessage Request { get; }
        public BriteNex.Client.Options.BifrostClientOptions Options { get; }
        public IServiceProvider ServiceProvider { get; }

        /// <summary>
        /// The cancellation token is forwarded only to SendAsync. The override branch receives just
        /// the request, so the token has no effect on that path.
        /// </summary>
        public async Task<SchemasGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync is not null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<SchemasGetAllResponse>(Request, cancellationToken);
        }

        /// <summary>
        /// Bypasses both the override delegate and typed deserialization, returning whatever
        /// SendRawAsync yields so the caller can inspect the response itself.
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentitySynchronizeNode : RequestNode, ITenanciesTenancyIdIdentitySynchronizeNode
    {
        /// <summary>
        /// Node for the synchronize segment. It has a POST endpoint of its own, and it leads to
        /// per-synchronization nodes through a Guid indexer and to the syncs listing node.
        /// </summary>
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// The signature allows a null parent. The constructor passes the parent and the fixed
        /// segment text to RequestNode and keeps the client for the children and the binder.
        /// </summary>
        public TenanciesTenancyIdIdentitySynchronizeNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "synchronize")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Each read builds a new child keyed by the Guid, with this node as its parent. Nothing is
        /// cached, so two reads with the same id return distinct objects built from the same
        /// arguments.
        /// </summary>
        public ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdNode this[Guid SynchronizationId]
        {
            get { return new TenanciesTenancyIdIdentitySynchronizeSynchronizationIdNode(this, SynchronizationId, _internalClient); }
        }
        public ITenanciesTenancyIdIdentitySynchronizeSyncsNode Syncs
        {
            get { return new TenanciesTenancyIdIdentitySynchronizeSyncsNode(this, _internalClient); }
        }

        /// <summary>
        /// GetPath() is evaluated at call time. The binder keeps the resulting string, not a
        /// reference to the node.
        /// </summary>
        public ITenanciesTenancyIdIdentitySynchronizeNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentitySynchronizeNodeRequestBinder(_internalClient, GetPath());
        }
    }
    /// <summary>
    /// Binder for the synchronize POST. It has no query options, so Post() is its only member.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentitySynchronizeNodeRequestBinder : ITenanciesTenancyIdIdentitySynchronizeNodeRequestBinder
    {
        private InternalBifrostClient _internalClient;
        private string _route;

        public TenanciesTenancyIdIdentitySynchronizeNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>
        /// The body and the content type application/json are both handed to CreateRequest, which
        /// does whatever serialization takes place.
        /// </summary>
        public ITenanciesTenancyIdIdentitySynchronizeNodePostRequestSender Post(IdxQueueSynchronization body)
        {
            var queryParams = string.Empty;
            // The dictionary is empty, so the route gets whatever BuildQueryParams returns for no
            // entries.
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
            });

            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, body, "application/json");
            return new TenanciesTenancyIdIdentitySynchronizeNodePostRequestSender(_internalClient, request);
        }

    }
    /// <summary>
    /// Sender for the queued synchronization POST. It has the same override and raw paths as the
    /// other senders, and its typed result is IdxQueueSynchronizationResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentitySynchronizeNodePostRequestSender : ITenanciesTenancyIdIdentitySynchronizeNodePostRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;
        private Func<RequestMessage, Task<IdxQueueSynchronizationResult>> customPostAsync { get; set; }

        public TenanciesTenancyIdIdentitySynchronizeNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }

        public RequestMessage Request { get; }
        public BriteNex.Client.Options.BifrostClientOptions Options { get; }
        public IServiceProvider ServiceProvider { get; }

        public async Task<IdxQueueSynchronizationResult> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customPostAsync is not null)
            {
                return await customPostAsync(Request);
            }
            // Deserializes through SendAsync into IdxQueueSynchronizationResult. The token is
            // passed along here only.
            return await _internalClient.SendAsync<IdxQueueSynchronizationResult>(Request, cancellationToken);
        }

        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentitySynchronizeSynchronizationIdNode : RequestNode, ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdNode
    {
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// Keyed node: RequestNode receives the segment text synchronization-id together with the
        /// Guid. The Status and Terminate properties each create a fresh child with this node as
        /// parent, so their routes come from a chain that includes this keyed node.
        /// </summary>
        public TenanciesTenancyIdIdentitySynchronizeSynchronizationIdNode(RequestNode? parent, Guid synchronizationId, InternalBifrostClient internalClient) : base(parent, "synchronization-id", synchronizationId)
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNode Status
        {
            get { return new TenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNode(this, _internalClient); }
        }
        public ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNode Terminate
        {
            get { return new TenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNode(this, _internalClient); }
        }
    }
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNode : RequestNode, ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNode
    {
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// Segment node for status under one synchronization. Its only endpoint is the GET reached
        /// through Request().
        /// </summary>
        public TenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "status")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// For example, Synchronize[id].Status.Request().Get() yields a GET on the route this
        /// node's GetPath() returns at the moment Request() is called.
        /// </summary>
        public ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNodeRequestBinder(_internalClient, GetPath());
        }
    }
    /// <summary>
    /// Binder with no options for the status GET. It always builds the same request for a given
    /// route.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNodeRequestBinder : ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNodeRequestBinder
    {
        private InternalBifrostClient _internalClient;
        private string _route;

        public TenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNodeGetRequestSender Get()
        {
            var queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
            });

            // The query suffix comes from an empty dictionary, so the request differs from another
            // built on the same route only if BuildQueryParams varies its output.
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
            return new TenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNodeGetRequestSender(_internalClient, request);
        }
    }
    /// <summary>
    /// Sender for the status GET. Its typed result is IdxSynchronizationStatusResult, and it has
    /// the same override and raw paths as the other senders.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNodeGetRequestSender : ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNodeGetRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;
        private Func<RequestMessage, Task<IdxSynchronizationStatusResult>> customGetAsync { get; set; }

        public TenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }

        public RequestMessage Request { get; }
        public BriteNex.Client.Options.BifrostClientOptions Options { get; }
        public IServiceProvider ServiceProvider { get; }

        public async Task<IdxSynchronizationStatusResult> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync is not null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<IdxSynchronizationStatusResult>(Request, cancellationToken);
        }

        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNode : RequestNode, ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNode
    {
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// Segment node for terminate under one synchronization. The only request it offers is the
        /// POST from its binder.
        /// </summary>
        public TenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "terminate")
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNodeRequestBinder(_internalClient, GetPath());
        }
    }
    /// <summary>
    /// Binder for the terminate POST. It has no query options and only takes the request body.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNodeRequestBinder : ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNodeRequestBinder
    {
        private InternalBifrostClient _internalClient;
        private string _route;

        public TenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>
        /// The TerminateIdxSynchronization body is sent as application/json on the terminate route.
        /// </summary>
        public ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNodePostRequestSender Post(TerminateIdxSynchronization body)
        {
            var queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
            });

            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, body, "application/json");
            return new TenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNodePostRequestSender(_internalClient, request);
        }

    }
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNodePostRequestSender : ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNodePostRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// The typed result here is the general ResponseMessage rather than an endpoint-specific
        /// result model.
        /// </summary>
        private Func<RequestMessage, Task<ResponseMessage>> customPostAsync { get; set; }

        public TenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }

        public RequestMessage Request { get; }
        public BriteNex.Client.Options.BifrostClientOptions Options { get; }
        public IServiceProvider ServiceProvider { get; }

        public async Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customPostAsync is not null)
            {
                return await customPostAsync(Request);
            }
            return await _internalClient.SendAsync<ResponseMessage>(Request, cancellationToken);
        }

        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentitySynchronizeSyncsNode : RequestNode, ITenanciesTenancyIdIdentitySynchronizeSyncsNode
    {
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// Segment node for syncs under synchronize. It only offers a request binder and has no
        /// further children.
        /// </summary>
        public TenanciesTenancyIdIdentitySynchronizeSyncsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "syncs")
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentitySynchronizeSyncsNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentitySynchronizeSyncsNodeRequestBinder(_internalClient, GetPath());
        }
    }
    /// <summary>
    /// Binder for listing synchronizations. Its only option is a status filter.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentitySynchronizeSyncsNodeRequestBinder : ITenanciesTenancyIdIdentitySynchronizeSyncsNodeRequestBinder
    {
        private InternalBifrostClient _internalClient;
        private string _route;

        /// <summary>
        /// Null until the SyncStatusFilter setter is called. An unset filter is still put in the
        /// dictionary Get() builds.
        /// </summary>
        private SyncStatusFilter? _syncStatusFilter;

        public TenanciesTenancyIdIdentitySynchronizeSyncsNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdIdentitySynchronizeSyncsNodeRequestBinder SyncStatusFilter(SyncStatusFilter syncStatusFilter)
        {
            this._syncStatusFilter = syncStatusFilter;
            return this;
        }

        /// <summary>
        /// The query carries at most the one key syncStatusFilter, with the enum value boxed as
        /// object or null.
        /// </summary>
        public ITenanciesTenancyIdIdentitySynchronizeSyncsNodeGetRequestSender Get()
        {
            var queryParams = string.Empty;
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
                { "syncStatusFilter", _syncStatusFilter }
            });

            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
            return new TenanciesTenancyIdIdentitySynchronizeSyncsNodeGetRequestSender(_internalClient, request);
        }
    }
    /// <summary>
    /// Sender for the syncs GET. Its typed result is IdxSynchronizationInformationResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentitySynchronizeSyncsNodeGetRequestSender : ITenanciesTenancyIdIdentitySynchronizeSyncsNodeGetRequestSender, IRequestSender
    {
        private InternalBifrostClient _internalClient;
        private Func<RequestMessage, Task<IdxSynchronizationInformationResult>> customGetAsync { get; set; }

        public TenanciesTenancyIdIdentitySynchronizeSyncsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }

        public RequestMessage Request { get; }
        public BriteNex.Client.Options.BifrostClientOptions Options { get; }
        public IServiceProvider ServiceProvider { get; }

        public async Task<IdxSynchronizationInformationResult> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync is not null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<IdxSynchronizationInformationResult>(Request, cancellationToken);
        }

        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultNode : RequestNode, ITenanciesTenancyIdIdentityVaultNode
    {
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// The vault node only navigates and has no Request() of its own. Every request under it is
        /// reached through one of its child nodes.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "vault")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Builds a child keyed by an IDxType value, from which Guid-keyed cloud vault nodes
        /// follow. Each read creates a new node.
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxTypeNode this[IDxType IdxType]
        {
            get { return new TenanciesTenancyIdIdentityVaultIdxTypeNode(this, IdxType, _internalClient); }
        }
        /// <summary>
        /// Clear and the five Idx* properties below each return a new fixed-segment child with this
        /// node as parent. Their classes are declared outside this file.
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultClearNode Clear
        {
            get { return new TenanciesTenancyIdIdentityVaultClearNode(this, _internalClient); }
        }
        public ITenanciesTenancyIdIdentityVaultIdxContactNode IdxContact
        {
            get { return new TenanciesTenancyIdIdentityVaultIdxContactNode(this, _internalClient); }
        }
        public ITenanciesTenancyIdIdentityVaultIdxDeviceNode IdxDevice
        {
            get { return new TenanciesTenancyIdIdentityVaultIdxDeviceNode(this, _internalClient); }
        }
        public ITenanciesTenancyIdIdentityVaultIdxGroupNode IdxGroup
        {
            get { return new TenanciesTenancyIdIdentityVaultIdxGroupNode(this, _internalClient); }
        }
        public ITenanciesTenancyIdIdentityVaultIdxResourceNode IdxResource
        {
            get { return new TenanciesTenancyIdIdentityVaultIdxResourceNode(this, _internalClient); }
        }
        public ITenanciesTenancyIdIdentityVaultIdxUserNode IdxUser
        {
            get { return new TenanciesTenancyIdIdentityVaultIdxUserNode(this, _internalClient); }
        }
    }
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultIdxTypeNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxTypeNode
    {
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// The key is passed to RequestNode as the enum value itself, with the segment text
        /// idx-type. The fully qualified parameter type is the same IDxType imported at the top.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultIdxTypeNode(RequestNode? parent, global::BriteNex.Client.Enums.IDxType idxType, InternalBifrostClient internalClient) : base(parent, "idx-type", idxType)
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Second level of keying: the path is built from vault, then the IDxType key, then this
        /// Guid.
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdNode this[Guid CloudVaultId]
        {
            get { return new TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdNode(this, CloudVaultId, _internalClient); }
        }
    }
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdNode
    {
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// The node keyed by cloud vault id leads to associations, relationships and synchronize
        /// children. The last two are declared outside this file.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdNode(RequestNode? parent, Guid cloudVaultId, InternalBifrostClient internalClient) : base(parent, "cloud-vault-id", cloudVaultId)
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNode Associations
        {
            get { return new TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNode(this, _internalClient); }
        }
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNode Relationships
        {
            get { return new TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNode(this, _internalClient); }
        }
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNode Synchronize
        {
            get { return new TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNode(this, _internalClient); }
        }
    }
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNode
    {
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// Segment node for associations of one cloud vault entry. Request() hands its current path
        /// to the binder below.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "associations")
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder(_internalClient, GetPath());
        }
    }
    /// <summary>
    /// Binder for listing associations. It holds an attribute option plus the same seven list
    /// options as the schemas binder, and each setter stores one value and returns the same
    /// instance for chaining.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder
    {
        private InternalBifrostClient _internalClient;
        private string _route;

        /// <summary>
        /// Goes out under the plain key attribute, the one key in this binder without a dollar
        /// prefix.
        /// </summary>
        private string _attribute;
        private string _select;
        private string _expand;
        private string _filter;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        public TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Attribute(string attribute)
        {
            this._attribute = attribute;
            return this;
        }

        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Select(string select)
        {
            this._select = select;
            return this;
        }

        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Expand(string expand)
        {
            this._expand = expand;
            return this;
        }

        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Filter(string filter)
        {
            this._filter = filter;
            return this;
        }

        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder OrderBy(string orderBy)
        {
            this._orderBy = orderBy;
            return this;
        }

        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Top(int top)
        {
            this._top = top;
            return this;
        }

        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Skip(int skip)
        {
            this._skip = skip;
            return this;
        }

        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Count(bool count)
        {
            this._count = count;
            return this;
        }

        /// <summary>
        /// Takes the same snapshot as the schemas Get(): the values present now are fixed into the
        /// request, and later setter calls only affect another Get().
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeGetRequestSender Get()
        {
            var queryParams = string.Empty;
            // The key names and their order match the schemas binder, except that attribute
            // replaces idxType. Unset options arrive as null.
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
                { "attribute", _attribute },
                { "$select", _select },
                { "$expand", _expand },
                { "$filter", _filter },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count }
            });

            // The query string from BuildQueryParams is concatenated directly onto the
            // associations route for a GET with the same fixed arguments as the other GET binders.
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
            return new TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeGetRequestSender(_internalClient, request);
        }
    }
}
