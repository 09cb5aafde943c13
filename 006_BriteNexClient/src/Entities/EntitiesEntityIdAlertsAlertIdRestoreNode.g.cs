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
    public class EntitiesEntityIdAlertsAlertIdRestoreNode : RequestNode, IEntitiesEntityIdAlertsAlertIdRestoreNode
    {
        private readonly InternalBifrostClient internalClient;
        public EntitiesEntityIdAlertsAlertIdRestoreNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "restore")
        {
            this.internalClient = internalClient;
        }

        public IEntitiesEntityIdAlertsAlertIdRestoreNodeRequestBinder Request()
        {
            return new EntitiesEntityIdAlertsAlertIdRestoreNodeRequestBinder(this.internalClient, this.GetPath());
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class EntitiesEntityIdAlertsAlertIdRestoreNodeRequestBinder : IEntitiesEntityIdAlertsAlertIdRestoreNodeRequestBinder
    {
        private readonly InternalBifrostClient internalClient;
        private readonly string route;

        /// <summary>
        /// Initialises a new instance of the <see cref="EntitiesEntityIdAlertsAlertIdRestoreNodeRequestBinder"/> class.
        /// </summary>
        public EntitiesEntityIdAlertsAlertIdRestoreNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            this.internalClient = internalClient;
            this.route = route;
        }

        public IEntitiesEntityIdAlertsAlertIdRestoreNodePostRequestSender Post()
        {
            var queryParamString = string.Empty;
            var parts = new Dictionary<string, object>();

            queryParamString = InternalBifrostClient.BuildQueryParams(parts);
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, $@"{route}{queryParamString}", "1", false);

            return new EntitiesEntityIdAlertsAlertIdRestoreNodePostRequestSender(this.internalClient, request);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class EntitiesEntityIdAlertsAlertIdRestoreNodePostRequestSender : IEntitiesEntityIdAlertsAlertIdRestoreNodePostRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient internalClient;


        /// <summary>
        /// Initialises a new instance of the <see cref="EntitiesEntityIdAlertsAlertIdRestoreNodePostRequestSender"/> class.
        /// </summary>
        public EntitiesEntityIdAlertsAlertIdRestoreNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            this.internalClient = internalClient;
            this.Request = request;
            this.Options = this.internalClient.Options;
            this.ServiceProvider = this.internalClient.ServiceProvider;
        }

        private Func<RequestMessage, Task<global::BriteNex.Client.Models.OrganizationAlert>> customPostAsync { get; set; }

        /// <inheritdoc />
        public RequestMessage Request { get; }

        /// <inheritdoc />
        public global::BriteNex.Client.Options.BifrostClientOptions Options { get; }

        /// <inheritdoc />
        public global::System.IServiceProvider ServiceProvider { get; }

        /// <inheritdoc />
        public async Task<global::BriteNex.Client.Models.OrganizationAlert> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            if (this.customPostAsync is not null)
            {
                return await this.customPostAsync(this.Request);
            }

            return await this.internalClient.SendAsync<global::BriteNex.Client.Models.OrganizationAlert>(this.Request, cancellationToken);
        }

        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            return await this.internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
