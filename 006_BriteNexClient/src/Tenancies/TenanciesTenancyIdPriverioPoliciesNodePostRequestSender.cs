#pragma warning disable CS0108
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies
{
    /// <summary>Request sender for post</summary>
    [GeneratedCodeAttribute("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioPoliciesNodePostRequestSender : ITenanciesTenancyIdPriverioPoliciesNodePostRequestSender, IRequestSender
    {
        private readonly global::BriteNex.Client.InternalBifrostClient _internalClient;

        /// <summary>Constructor</summary>
        public TenanciesTenancyIdPriverioPoliciesNodePostRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request
        )
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }

        private global::System.Func<global::BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.PriverioPolicy>>? customPostAsync { get; set; }

        /// <summary>Gets the Request</summary>
        public global::BriteNex.Client.Models.RequestMessage Request { get; }

        /// <summary>Gets the Options</summary>
        public global::BriteNex.Client.Options.BifrostClientOptions Options { get; }

        /// <summary>Gets the ServiceProvider</summary>
        public global::System.IServiceProvider? ServiceProvider { get; }

        /// <summary>Executes the request</summary>
        public async global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.PriverioPolicy> ExecuteAsync(
            global::System.Threading.CancellationToken cancellationToken = default
        )
        {
            if (customPostAsync != null)
            {
                return await customPostAsync(Request);
            }

            return await _internalClient.SendAsync<global::BriteNex.Client.Models.PriverioPolicy>(Request, cancellationToken);
        }

        /// <summary>Executes the request and returns the raw response</summary>
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(
            global::System.Threading.CancellationToken cancellationToken = default
        )
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }

}
