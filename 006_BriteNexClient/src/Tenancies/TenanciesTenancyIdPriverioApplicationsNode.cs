    using System;
    using System.CodeDom.Compiler;
    using System.Threading;
    using System.Net.Http;
    using System.Text.Json;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Options;

    using BriteNex.Client;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Requests;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    #pragma warning disable CS1591

    namespace BriteNex.Client.Tenancies
    {
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public partial class TenanciesTenancyIdPriverioApplicationsNode : RequestNode, ITenanciesTenancyIdPriverioApplicationsNode
        {
            private InternalBifrostClient _internalClient;
            public TenanciesTenancyIdPriverioApplicationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "applications")
            {
                _internalClient = internalClient;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNode this[Guid PriverioApplicationId]
            {
                get
                {
                    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNode(this, PriverioApplicationId, _internalClient);
                }
            }
            public ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Request()
            {
                return new TenanciesTenancyIdPriverioApplicationsNodeRequestBinder(_internalClient, this.GetPath());
            }

        }
    
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder
        {
            private InternalBifrostClient _internalClient;
            private string _route;
            private Boolean? _count;
            private String _expand;
            private String _filter;
            private Int32? _skip;
            private String _orderBy;
            private String _select;
            private Int32? _top;
                    public TenanciesTenancyIdPriverioApplicationsNodeRequestBinder(InternalBifrostClient internalClient, string route)
            {
                _internalClient = internalClient;
                _route = route;
            }

            public ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Select(String select)
            {
                _select = select;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Filter(String filter)
            {
                _filter = filter;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Expand(String expand)
            {
                _expand = expand;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder OrderBy(String orderBy)
            {
                _orderBy = orderBy;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Top(Int32 top)
            {
                _top = top;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Skip(Int32 skip)
            {
                _skip = skip;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsNodeRequestBinder Count(Boolean count)
            {
                _count = count;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsNodeGetRequestSender Get()
            {
                var queryString = string.Empty;

                        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
                        {
                            { "$select", _select },
                            { "$filter", _filter },
                            { "$expand", _expand },
                            { "$orderBy", _orderBy },
                            { "$top", _top },
                            { "$skip", _skip },
                            { "$count", _count },
                        });

                var __request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false);

                return new TenanciesTenancyIdPriverioApplicationsNodeGetRequestSender(_internalClient, __request);
            }
            public ITenanciesTenancyIdPriverioApplicationsNodePostRequestSender Post(PriverioApplication body)
            {
                var queryString = string.Empty;

                        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
                        {
                            { "$select", _select },
                            { "$expand", _expand },
                        });

                var __request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryString, "1", false, body, "application/json");
                return new TenanciesTenancyIdPriverioApplicationsNodePostRequestSender(_internalClient, __request);
            }
        }
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsNodeGetRequestSender : ITenanciesTenancyIdPriverioApplicationsNodeGetRequestSender, IRequestSender
        {
            private InternalBifrostClient _internalClient;

            public TenanciesTenancyIdPriverioApplicationsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
            {
                _internalClient = internalClient;
                Request = request;
                this.Options = _internalClient.Options;
                ServiceProvider = _internalClient.ServiceProvider;
            }
            private Func<RequestMessage, Task<PriverioApplicationsGetAllResponse>>? customGetAsync { get; set; }
            public RequestMessage Request { get; }
            public BifrostClientOptions Options { get; }
            public IServiceProvider ServiceProvider { get; }
            public async Task<PriverioApplicationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
            {
                if (customGetAsync is not null)
                    return await this.customGetAsync(Request);
                return await _internalClient.SendAsync<PriverioApplicationsGetAllResponse>(Request, cancellationToken);
            }
            public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
            {
                return await _internalClient.SendRawAsync(Request, cancellationToken);
            }
        }
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsNodePostRequestSender : ITenanciesTenancyIdPriverioApplicationsNodePostRequestSender, IRequestSender
        {
            private InternalBifrostClient _internalClient;

            public TenanciesTenancyIdPriverioApplicationsNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
            {
                _internalClient = internalClient;
                Request = request;
                this.Options = _internalClient.Options;
                ServiceProvider = _internalClient.ServiceProvider;
            }
            private Func<RequestMessage, Task<PriverioApplication>>? customPostAsync { get; set; }
            public RequestMessage Request { get; }
            public BifrostClientOptions Options { get; }
            public IServiceProvider ServiceProvider { get; }
            public async Task<PriverioApplication> ExecuteAsync(CancellationToken cancellationToken = default)
            {
                if (customPostAsync is not null)
                    return await this.customPostAsync(Request);
                return await _internalClient.SendAsync<PriverioApplication>(Request, cancellationToken);
            }
            public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
            {
                return await _internalClient.SendRawAsync(Request, cancellationToken);
            }

        }
    }
