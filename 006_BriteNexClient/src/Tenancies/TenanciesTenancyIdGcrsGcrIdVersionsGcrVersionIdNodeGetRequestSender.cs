/*
 * Sends a prepared GET request message and returns the result as a GcrVersion or as the raw HTTP
 * response. The internal client and the request are fixed at construction. ExecuteAsync uses an
 * optional private delegate when one is set and otherwise calls the client's SendAsync.
 * ExecuteRawAsync always calls SendRawAsync.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeGetRequestSender : BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeGetRequestSender, IRequestSender
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        
        public TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeGetRequestSender(global::BriteNex.Client.InternalBifrostClient internalClient, global::BriteNex.Client.Models.RequestMessage request)
        {
            this._internalClient = internalClient;
            this.Request = request;
            // Both values are taken from the internal client once, at construction, and are not
            // read again later.
            this.Options = this._internalClient.Options;
            this.ServiceProvider = this._internalClient.ServiceProvider;
        }
        
        /// <summary>
        /// When set, this replaces the network call in ExecuteAsync and must produce the GcrVersion
        /// itself.
        /// </summary>
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.GcrVersion>> customGetAsync
        {
            get;
            set;
        }
        
        public BriteNex.Client.Models.RequestMessage Request
        {
            get;
        }
        
        public BriteNex.Client.Options.BifrostClientOptions Options
        {
            get;
        }
        
        public global::System.IServiceProvider ServiceProvider
        {
            get;
        }
        
        public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.GcrVersion> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            if (this.customGetAsync != null)
            {
                // The delegate gets only the stored request; the cancellationToken argument is not
                // forwarded to it.
                return await this.customGetAsync(this.Request);
            }
            
            return await this._internalClient.SendAsync<BriteNex.Client.Models.GcrVersion>(this.Request, cancellationToken);
        }
        
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            // customGetAsync is not checked here, so a substituted result never applies to raw
            // execution.
            return await this._internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
