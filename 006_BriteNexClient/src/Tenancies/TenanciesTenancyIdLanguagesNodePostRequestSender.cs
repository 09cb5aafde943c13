/*
 * Sends one prepared POST carrying the TenancyLanguage body attached by the languages binder, with
 * only $select and $expand in its query. ExecuteAsync returns a TenancyLanguage from
 * customPostAsync if it is set, or from the client's SendAsync otherwise. ExecuteRawAsync returns
 * the HttpResponseMessage from SendRawAsync.
 */
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Helper sender that exposes custom HTTP call overrides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdLanguagesNodePostRequestSender : ITenanciesTenancyIdLanguagesNodePostRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient internalClient;
        /// <summary>
        /// Null-checked on every ExecuteAsync call; a non-null delegate takes over the typed send
        /// entirely.
        /// </summary>
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.TenancyLanguage>>? customPostAsync;

        /// <summary />
        public TenanciesTenancyIdLanguagesNodePostRequestSender(InternalBifrostClient internalClient, BriteNex.Client.Models.RequestMessage request)
        {
            this.internalClient = internalClient;
            this.Request = request;
            // Options and ServiceProvider come from the client at construction and stay fixed for
            // this sender's lifetime.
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
        /// Executes the HTTP Post request asynchronously.
        /// </summary>
        public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.TenancyLanguage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          if (this.customPostAsync != null)
          {
            // The delegate is not given the cancellation token.
            return await this.customPostAsync(this.Request);
          }
          return await this.internalClient.SendAsync<BriteNex.Client.Models.TenancyLanguage>(this.Request, cancellationToken);
        }

        /// <summary>
        /// Executes the HTTP Post request asynchronously, returning a raw `HttpResponseMessage` result.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          // There is no override check here, so the raw call is always sent through the client.
          return await this.internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
