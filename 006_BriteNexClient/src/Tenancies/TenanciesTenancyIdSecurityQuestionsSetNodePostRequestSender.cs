/*
 * Sends one prepared POST whose SecurityQuestion body was attached by the set binder, with no
 * query options. The typed path returns a SecurityQuestion from customPostAsync when it is set, or
 * from the client's SendAsync otherwise. The raw path returns the HttpResponseMessage from
 * SendRawAsync and ignores the delegate.
 */
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Helper sender that exposes custom HTTP call overrides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdSecurityQuestionsSetNodePostRequestSender : ITenanciesTenancyIdSecurityQuestionsSetNodePostRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient internalClient;
        /// <summary>
        /// Optional override; when non-null, it alone produces the typed result, and it is given
        /// the stored request but not the cancellation token.
        /// </summary>
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.SecurityQuestion>>? customPostAsync;

        /// <summary />
        public TenanciesTenancyIdSecurityQuestionsSetNodePostRequestSender(InternalBifrostClient internalClient, BriteNex.Client.Models.RequestMessage request)
        {
            this.internalClient = internalClient;
            // Request is get-only, so every send from this object uses this same message.
            this.Request = request;
            // Copied from the client once; the sender exposes these values without reading the
            // client again.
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
        public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.SecurityQuestion> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          if (this.customPostAsync != null)
          {
            return await this.customPostAsync(this.Request);
          }
          // Default path, reached when customPostAsync is null.
          return await this.internalClient.SendAsync<BriteNex.Client.Models.SecurityQuestion>(this.Request, cancellationToken);
        }

        /// <summary>
        /// Executes the HTTP Post request asynchronously, returning a raw `HttpResponseMessage` result.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          return await this.internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
