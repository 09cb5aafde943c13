/*
 * Executes one PATCH request for a tenancy language whose JSON body and query string were fixed by
 * the binder before this object was created. The typed path returns a TenancyLanguage from
 * customPatchAsync when it is set, or otherwise from the client's SendAsync. The raw path returns
 * the HttpResponseMessage from SendRawAsync without consulting the delegate.
 */
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Helper sender that exposes custom HTTP call overrides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdLanguagesLanguageIdNodePatchRequestSender : ITenanciesTenancyIdLanguagesLanguageIdNodePatchRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient internalClient;
        /// <summary>
        /// Optional override for the typed PATCH call; it receives the stored request, body
        /// included, and its result is returned as it is.
        /// </summary>
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.TenancyLanguage>>? customPatchAsync;

        /// <summary />
        public TenanciesTenancyIdLanguagesLanguageIdNodePatchRequestSender(InternalBifrostClient internalClient, BriteNex.Client.Models.RequestMessage request)
        {
            this.internalClient = internalClient;
            // Request has no setter, so this sender sends the object passed in here.
            this.Request = request;
            this.Options = this.internalClient.Options;
            this.ServiceProvider = this.internalClient.ServiceProvider;
        }
        /// <summary />
        public BriteNex.Client.Models.RequestMessage Request { get; }
        /// <summary />
        public BriteNex.Client.Options.BifrostClientOptions Options { get; }
        /// <summary />
        public global::System.IServiceProvider? ServiceProvider { get; }

        /// <summary>
        /// Executes the HTTP Patch request asynchronously.
        /// </summary>
        public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.TenancyLanguage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          if (this.customPatchAsync != null)
          {
            return await this.customPatchAsync(this.Request);
          }
          // Client path, taken when customPatchAsync is null; only this path and the raw one
          // receive the cancellation token.
          return await this.internalClient.SendAsync<BriteNex.Client.Models.TenancyLanguage>(this.Request, cancellationToken);
        }

        /// <summary>
        /// Executes the HTTP Patch request asynchronously, returning a raw `HttpResponseMessage` result.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          return await this.internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
