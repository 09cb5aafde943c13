using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Entities
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class EntitiesEntityIdMetadataNode : RequestNode, IEntitiesEntityIdMetadataNode
    {
        private readonly InternalBifrostClient internalClient;
        public EntitiesEntityIdMetadataNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "metadata")
        {
            this.internalClient = internalClient;
        }

        public IEntitiesEntityIdMetadataNodeRequestBinder Request()
        {
            return new EntitiesEntityIdMetadataNodeRequestBinder(this.internalClient, this.GetPath());
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class EntitiesEntityIdMetadataNodeRequestBinder : IEntitiesEntityIdMetadataNodeRequestBinder
    {
        private readonly InternalBifrostClient internalClient;
        private readonly string route;

        /// <summary>
        /// Initialises a new instance of the <see cref="EntitiesEntityIdMetadataNodeRequestBinder"/> class.
        /// </summary>
        public EntitiesEntityIdMetadataNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }

        public IEntitiesEntityIdMetadataNodeGetRequestSender Get()
        {
            var queryParamString = string.Empty;
            var parts = new Dictionary<string, object>();

            queryParamString = InternalBifrostClient.BuildQueryParams(parts);
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, $@"{route}{queryParamString}", "1", false, null, null, true, true, "Jwks");

            return new EntitiesEntityIdMetadataNodeGetRequestSender(this.internalClient, request);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class EntitiesEntityIdMetadataNodeGetRequestSender : IEntitiesEntityIdMetadataNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient internalClient;


        /// <summary>
        /// Initialises a new instance of the <see cref="EntitiesEntityIdMetadataNodeGetRequestSender"/> class.
        /// </summary>
        public EntitiesEntityIdMetadataNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            this.internalClient = internalClient;
            this.Request = request;
            this.Options = this.internalClient.Options;
            this.ServiceProvider = this.internalClient.ServiceProvider;
        }

        private Func<RequestMessage, Task<global::BriteNex.Client.Models.TenancyMetadata>> customGetAsync { get; set; }

        /// <inheritdoc />
        public RequestMessage Request { get; }

        /// <inheritdoc />
        public global::BriteNex.Client.Options.BifrostClientOptions Options { get; }

        /// <inheritdoc />
        public global::System.IServiceProvider ServiceProvider { get; }

        /// <inheritdoc />
        public async Task<global::BriteNex.Client.Models.TenancyMetadata> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            if (this.customGetAsync is not null)
            {
                return await this.customGetAsync(this.Request);
            }

            return await this.internalClient.SendAsync<global::BriteNex.Client.Models.TenancyMetadata>(this.Request, cancellationToken);
        }

        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            return await this.internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
