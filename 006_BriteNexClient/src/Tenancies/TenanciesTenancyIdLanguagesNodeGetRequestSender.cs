/*
 * Runs the list GET for a tenancy's languages, whose query string may hold the $select, $expand,
 * $filter, $orderBy, $top, $skip and $count values bound on the languages binder. The typed result
 * is a TenancyLanguagesGetAllResponse, produced by customGetAsync when it is set and by the
 * client's SendAsync otherwise. ExecuteRawAsync returns the unparsed HttpResponseMessage from
 * SendRawAsync.
 */
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Helper sender that exposes custom HTTP call overrides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdLanguagesNodeGetRequestSender : ITenanciesTenancyIdLanguagesNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient internalClient;
        /// <summary>
        /// When set, this replaces the client call in ExecuteAsync; it is handed only the stored
        /// request, without the cancellation token.
        /// </summary>
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.Responses.TenancyLanguagesGetAllResponse>>? customGetAsync;

        /// <summary />
        public TenanciesTenancyIdLanguagesNodeGetRequestSender(InternalBifrostClient internalClient, BriteNex.Client.Models.RequestMessage request)
        {
            this.internalClient = internalClient;
            this.Request = request;
            // Copied once from the client, so if the client later returns a different options
            // object, this sender does not see it.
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
        public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.Responses.TenancyLanguagesGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          if (this.customGetAsync != null)
          {
            return await this.customGetAsync(this.Request);
          }
          return await this.internalClient.SendAsync<BriteNex.Client.Models.Responses.TenancyLanguagesGetAllResponse>(this.Request, cancellationToken);
        }

        /// <summary>
        /// Executes the HTTP Get request asynchronously, returning a raw `HttpResponseMessage` result.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          // Ignores customGetAsync, so raw calls always go to the client.
          return await this.internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
