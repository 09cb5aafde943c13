/*
 * Sends a prepared GET request message and returns the result as a GcrVersion or as the raw HTTP
 * response. The constructor fixes the internal client and the request. ExecuteAsync prefers an
 * optional private delegate over the client's SendAsync. ExecuteRawAsync always calls
 * SendRawAsync.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsLatestNodeGetRequestSender : BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeGetRequestSender, IRequestSender
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        
        public TenanciesTenancyIdGcrsGcrIdVersionsLatestNodeGetRequestSender(global::BriteNex.Client.InternalBifrostClient internalClient, global::BriteNex.Client.Models.RequestMessage request)
        {
            this._internalClient = internalClient;
            this.Request = request;
            // Options and ServiceProvider are copied from the internal client's properties once,
            // at construction time.
            this.Options = this._internalClient.Options;
            this.ServiceProvider = this._internalClient.ServiceProvider;
        }
        
        /// <summary>
        /// While null, ExecuteAsync falls through to the internal client; when set, it alone
        /// supplies the GcrVersion.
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
                // Receives only the request, so the cancellation token passed to ExecuteAsync is
                // not forwarded.
                return await this.customGetAsync(this.Request);
            }
            
            return await this._internalClient.SendAsync<BriteNex.Client.Models.GcrVersion>(this.Request, cancellationToken);
        }
        
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            // The custom delegate is not consulted here; raw execution always reaches
            // SendRawAsync.
            return await this._internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
