/*
 * Sends a prepared PATCH request message and returns the result as a GcrVersion or as the raw HTTP
 * response. The request, including any body it carries, is fixed at construction together with the
 * internal client. ExecuteAsync checks an optional private delegate first and otherwise uses
 * SendAsync. ExecuteRawAsync always uses SendRawAsync.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodePatchRequestSender : BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodePatchRequestSender, IRequestSender
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        
        public TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodePatchRequestSender(global::BriteNex.Client.InternalBifrostClient internalClient, global::BriteNex.Client.Models.RequestMessage request)
        {
            this._internalClient = internalClient;
            this.Request = request;
            this.Options = this._internalClient.Options;
            // Options and ServiceProvider are captured from the client once and are not refreshed
            // afterwards.
            this.ServiceProvider = this._internalClient.ServiceProvider;
        }
        
        /// <summary>
        /// When non-null, ExecuteAsync returns whatever this delegate yields and makes no call
        /// through the internal client.
        /// </summary>
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.GcrVersion>> customPatchAsync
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
            if (this.customPatchAsync != null)
            {
                // Only the request is passed, so cancelling the token given to ExecuteAsync has no
                // effect on this path.
                return await this.customPatchAsync(this.Request);
            }
            
            return await this._internalClient.SendAsync<BriteNex.Client.Models.GcrVersion>(this.Request, cancellationToken);
        }
        
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            // Always goes through SendRawAsync, bypassing customPatchAsync even when it is set.
            return await this._internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
