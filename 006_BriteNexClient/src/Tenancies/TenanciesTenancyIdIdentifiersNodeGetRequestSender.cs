/*
 * Sends a prepared GET request message and returns the result as a
 * TenancyIdentifiersGetAllResponse or as the raw HTTP response. The internal client and the
 * request are fixed at construction. ExecuteAsync checks an optional private delegate before
 * falling back to SendAsync. ExecuteRawAsync always calls SendRawAsync.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentifiersNodeGetRequestSender : BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeGetRequestSender, IRequestSender
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        
        public TenanciesTenancyIdIdentifiersNodeGetRequestSender(global::BriteNex.Client.InternalBifrostClient internalClient, global::BriteNex.Client.Models.RequestMessage request)
        {
            this._internalClient = internalClient;
            this.Request = request;
            this.Options = this._internalClient.Options;
            // Options and ServiceProvider come from the internal client once, at construction, and
            // are not read again.
            this.ServiceProvider = this._internalClient.ServiceProvider;
        }
        
        /// <summary>
        /// When set, this replaces the HTTP call in ExecuteAsync and must build the whole response
        /// object itself.
        /// </summary>
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.Responses.TenancyIdentifiersGetAllResponse>> customGetAsync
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
        
        public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.Responses.TenancyIdentifiersGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            if (this.customGetAsync != null)
            {
                // The delegate is given only the request, so the cancellation token passed to
                // ExecuteAsync is not forwarded.
                return await this.customGetAsync(this.Request);
            }
            
            return await this._internalClient.SendAsync<BriteNex.Client.Models.Responses.TenancyIdentifiersGetAllResponse>(this.Request, cancellationToken);
        }
        
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            // customGetAsync is not checked here, so raw execution always goes over the network
            // through SendRawAsync.
            return await this._internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
