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
        public partial class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNode : RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNode
        {
            private InternalBifrostClient _internalClient;
            public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNode(RequestNode? parent, Guid priverioApplicationId, InternalBifrostClient internalClient) : base(parent, "priverio-application-id", priverioApplicationId)
            {
                _internalClient = internalClient;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNode Configurations
            {
                get
                {
                    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsNode(this, _internalClient);
                }
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNode MappingGroups
            {
                get
                {
                    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNode(this, _internalClient);
                }
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNotificationChannelsNode NotificationChannels
            {
                get
                {
                    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNotificationChannelsNode(this, _internalClient);
                }
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNode OperationalLevel
            {
                get
                {
                    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdOperationalLevelNode(this, _internalClient);
                }
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNode Subscriptions
            {
                get
                {
                    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNode(this, _internalClient);
                }
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder Request()
            {
                return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder(_internalClient, this.GetPath());
            }

        }
    
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder
        {
            private InternalBifrostClient _internalClient;
            private string _route;
            private String _expand;
            private String _select;
                    public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
            {
                _internalClient = internalClient;
                _route = route;
            }

            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder Select(String select)
            {
                _select = select;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeRequestBinder Expand(String expand)
            {
                _expand = expand;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeGetRequestSender Get()
            {
                var queryString = string.Empty;

                        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
                        {
                            { "$select", _select },
                            { "$expand", _expand },
                        });

                var __request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false);

                return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeGetRequestSender(_internalClient, __request);
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodePatchRequestSender Patch(PriverioApplicationsPatchRequest body)
            {
                var queryString = string.Empty;

                        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
                        {
                            { "$select", _select },
                            { "$expand", _expand },
                        });

                var __request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, _route + queryString, "1", false, body, "application/json");
                return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodePatchRequestSender(_internalClient, __request);
            }
        }
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeGetRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeGetRequestSender, IRequestSender
        {
            private InternalBifrostClient _internalClient;

            public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
            {
                _internalClient = internalClient;
                Request = request;
                this.Options = _internalClient.Options;
                ServiceProvider = _internalClient.ServiceProvider;
            }
            private Func<RequestMessage, Task<PriverioApplication>>? customGetAsync { get; set; }
            public RequestMessage Request { get; }
            public BifrostClientOptions Options { get; }
            public IServiceProvider ServiceProvider { get; }
            public async Task<PriverioApplication> ExecuteAsync(CancellationToken cancellationToken = default)
            {
                if (customGetAsync is not null)
                    return await this.customGetAsync(Request);
                return await _internalClient.SendAsync<PriverioApplication>(Request, cancellationToken);
            }
            public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
            {
                return await _internalClient.SendRawAsync(Request, cancellationToken);
            }
        }
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodePatchRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodePatchRequestSender, IRequestSender
        {
            private InternalBifrostClient _internalClient;

            public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request)
            {
                _internalClient = internalClient;
                Request = request;
                this.Options = _internalClient.Options;
                ServiceProvider = _internalClient.ServiceProvider;
            }
            private Func<RequestMessage, Task<PriverioApplication>>? customPatchAsync { get; set; }
            public RequestMessage Request { get; }
            public BifrostClientOptions Options { get; }
            public IServiceProvider ServiceProvider { get; }
            public async Task<PriverioApplication> ExecuteAsync(CancellationToken cancellationToken = default)
            {
                if (customPatchAsync is not null)
                    return await this.customPatchAsync(Request);
                return await _internalClient.SendAsync<PriverioApplication>(Request, cancellationToken);
            }
            public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
            {
                return await _internalClient.SendRawAsync(Request, cancellationToken);
            }

        }
    }
