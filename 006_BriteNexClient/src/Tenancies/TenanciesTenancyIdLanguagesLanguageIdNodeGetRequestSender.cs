/*
 * Sends a single prepared GET for one tenancy language, built by the language binder with any
 * $select and $expand values bound there. ExecuteAsync checks customGetAsync first and falls back
 * to the client's SendAsync, typed as TenancyLanguage. ExecuteRawAsync skips the delegate and
 * returns the raw HttpResponseMessage.
 */
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Helper sender that exposes custom HTTP call overrides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdLanguagesLanguageIdNodeGetRequestSender : ITenanciesTenancyIdLanguagesLanguageIdNodeGetRequestSender, IRequestSender
    {
        /// <summary>
        /// Shared client that performs the actual send for both ExecuteAsync and ExecuteRawAsync;
        /// its Options and ServiceProvider are copied out in the constructor.
        /// </summary>
        private readonly InternalBifrostClient internalClient;
        /// <summary>
        /// Null unless assigned; when it is assigned, the typed call goes through it instead of the
        /// client.
        /// </summary>
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.TenancyLanguage>>? customGetAsync;

        /// <summary />
        public TenanciesTenancyIdLanguagesLanguageIdNodeGetRequestSender(InternalBifrostClient internalClient, BriteNex.Client.Models.RequestMessage request)
        {
            this.internalClient = internalClient;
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
        /// Executes the HTTP Get request asynchronously.
        /// </summary>
        public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.TenancyLanguage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          if (this.customGetAsync != null)
          {
            return await this.customGetAsync(this.Request);
          }
          // Reached only when no override is set; the cancellation token is forwarded here but not
          // to the override.
          return await this.internalClient.SendAsync<BriteNex.Client.Models.TenancyLanguage>(this.Request, cancellationToken);
        }

        /// <summary>
        /// Executes the HTTP Get request asynchronously, returning a raw `HttpResponseMessage` result.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          // The raw path has no override check, so a set customGetAsync does not apply to it.
          return await this.internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
