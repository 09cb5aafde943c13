/*
 * Holds one prepared DELETE request for a tenancy language and sends it. ExecuteAsync yields a
 * ResponseMessage, taken from the customDeleteAsync delegate when one is set and otherwise from
 * the shared client's SendAsync. ExecuteRawAsync always goes to the client's SendRawAsync and
 * returns the unparsed HttpResponseMessage. The request given to the constructor is the only one
 * this object sends.
 */
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Helper sender that exposes custom HTTP call overrides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdLanguagesLanguageIdNodeDeleteRequestSender : ITenanciesTenancyIdLanguagesLanguageIdNodeDeleteRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient internalClient;
        /// <summary>
        /// When non-null, this delegate replaces the client for typed calls; it gets the stored
        /// request, and its ResponseMessage is returned unchanged.
        /// </summary>
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.ResponseMessage>>? customDeleteAsync;

        /// <summary />
        public TenanciesTenancyIdLanguagesLanguageIdNodeDeleteRequestSender(InternalBifrostClient internalClient, BriteNex.Client.Models.RequestMessage request)
        {
            this.internalClient = internalClient;
            this.Request = request;
            // Options and ServiceProvider are taken from the client once here rather than looked
            // up on each call.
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
        /// Executes the HTTP Delete request asynchronously.
        /// </summary>
        public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.ResponseMessage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          if (this.customDeleteAsync != null)
          {
            // The cancellation token is not forwarded to the delegate, so cancelling in this
            // method only affects the client path.
            return await this.customDeleteAsync(this.Request);
          }
          return await this.internalClient.SendAsync<BriteNex.Client.Models.ResponseMessage>(this.Request, cancellationToken);
        }

        /// <summary>
        /// Executes the HTTP Delete request asynchronously, returning a raw `HttpResponseMessage` result.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
          return await this.internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
