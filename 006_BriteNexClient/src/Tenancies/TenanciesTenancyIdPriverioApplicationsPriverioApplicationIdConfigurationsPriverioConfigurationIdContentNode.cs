    using System.CodeDom.Compiler;
    using System.Net.Http;
    using System.Text.Json;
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
        public partial class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNode : RequestNode, ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNode
        {
            private InternalBifrostClient _internalClient;
            public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "content")
            {
                _internalClient = internalClient;
            }
            public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder Request()
            {
                return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder(_internalClient, this.GetPath());
            }

        }
    }
