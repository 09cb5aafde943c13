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
        public partial class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNode : RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNode
        {
            private InternalBifrostClient _internalClient;
            public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "configurations")
            {
                _internalClient = internalClient;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNode this[Guid PriverioConfigurationId]
            {
                get
                {
                    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNode(this, PriverioConfigurationId, _internalClient);
                }
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveNode Live
            {
                get
                {
                    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveNode(this, _internalClient);
                }
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Request()
            {
                return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder(_internalClient, this.GetPath());
            }

        }
    
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder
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
                    public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder(InternalBifrostClient internalClient, string route)
            {
                _internalClient = internalClient;
                _route = route;
            }

            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Select(String select)
            {
                _select = select;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Filter(String filter)
            {
                _filter = filter;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Expand(String expand)
            {
                _expand = expand;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder OrderBy(String orderBy)
            {
                _orderBy = orderBy;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Top(Int32 top)
            {
                _top = top;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Skip(Int32 skip)
            {
                _skip = skip;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeRequestBinder Count(Boolean count)
            {
                _count = count;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeGetRequestSender Get()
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

                return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeGetRequestSender(_internalClient, __request);
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodePostRequestSender Post(PriverioConfigurationContent body)
            {
                var queryString = string.Empty;

                        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
                        {
                            { "$select", _select },
                            { "$expand", _expand },
                        });

                var __request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryString, "1", false, body, "application/json");
                return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodePostRequestSender(_internalClient, __request);
            }
        }
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeGetRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeGetRequestSender, IRequestSender
        {
            private InternalBifrostClient _internalClient;

            public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
            {
                _internalClient = internalClient;
                Request = request;
                this.Options = _internalClient.Options;
                ServiceProvider = _internalClient.ServiceProvider;
            }
            private Func<RequestMessage, Task<PriverioConfigurationsGetAllResponse>>? customGetAsync { get; set; }
            public RequestMessage Request { get; }
            public BifrostClientOptions Options { get; }
            public IServiceProvider ServiceProvider { get; }
            public async Task<PriverioConfigurationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
            {
                if (customGetAsync is not null)
                    return await this.customGetAsync(Request);
                return await _internalClient.SendAsync<PriverioConfigurationsGetAllResponse>(Request, cancellationToken);
            }
            public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
            {
                return await _internalClient.SendRawAsync(Request, cancellationToken);
            }
        }
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodePostRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodePostRequestSender, IRequestSender
        {
            private InternalBifrostClient _internalClient;

            public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
            {
                _internalClient = internalClient;
                Request = request;
                this.Options = _internalClient.Options;
                ServiceProvider = _internalClient.ServiceProvider;
            }
            private Func<RequestMessage, Task<PriverioConfiguration>>? customPostAsync { get; set; }
            public RequestMessage Request { get; }
            public BifrostClientOptions Options { get; }
            public IServiceProvider ServiceProvider { get; }
            public async Task<PriverioConfiguration> ExecuteAsync(CancellationToken cancellationToken = default)
            {
                if (customPostAsync is not null)
                    return await this.customPostAsync(Request);
                return await _internalClient.SendAsync<PriverioConfiguration>(Request, cancellationToken);
            }
            public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
            {
                return await _internalClient.SendRawAsync(Request, cancellationToken);
            }

        }
    }
