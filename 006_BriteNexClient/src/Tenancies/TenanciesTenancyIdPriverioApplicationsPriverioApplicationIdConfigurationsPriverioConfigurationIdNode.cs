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
        public partial class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNode : RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNode
        {
            private InternalBifrostClient _internalClient;
            public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNode(RequestNode? parent, Guid priverioConfigurationId, InternalBifrostClient internalClient) : base(parent, "priverio-configuration-id", priverioConfigurationId)
            {
                _internalClient = internalClient;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNode Content
            {
                get
                {
                    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNode(this, _internalClient);
                }
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNode Publish
            {
                get
                {
                    return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNode(this, _internalClient);
                }
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder Request()
            {
                return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder(_internalClient, this.GetPath());
            }

        }
    
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder
        {
            private InternalBifrostClient _internalClient;
            private string _route;
            private String _expand;
            private String _select;
                    public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
            {
                _internalClient = internalClient;
                _route = route;
            }

            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder Select(String select)
            {
                _select = select;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeRequestBinder Expand(String expand)
            {
                _expand = expand;
                return this;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeGetRequestSender Get()
            {
                var queryString = string.Empty;

                        queryString = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
                        {
                            { "$select", _select },
                            { "$expand", _expand },
                        });

                var __request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", false);

                return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeGetRequestSender(_internalClient, __request);
            }
        }
        [GeneratedCode("bifrost-generator", "1.0.0")]
        public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeGetRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeGetRequestSender, IRequestSender
        {
            private InternalBifrostClient _internalClient;

            public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
            {
                _internalClient = internalClient;
                Request = request;
                this.Options = _internalClient.Options;
                ServiceProvider = _internalClient.ServiceProvider;
            }
            private Func<RequestMessage, Task<PriverioConfiguration>>? customGetAsync { get; set; }
            public RequestMessage Request { get; }
            public BifrostClientOptions Options { get; }
            public IServiceProvider ServiceProvider { get; }
            public async Task<PriverioConfiguration> ExecuteAsync(CancellationToken cancellationToken = default)
            {
                if (customGetAsync is not null)
                    return await this.customGetAsync(Request);
                return await _internalClient.SendAsync<PriverioConfiguration>(Request, cancellationToken);
            }
            public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
            {
                return await _internalClient.SendRawAsync(Request, cancellationToken);
            }
        }
    }
