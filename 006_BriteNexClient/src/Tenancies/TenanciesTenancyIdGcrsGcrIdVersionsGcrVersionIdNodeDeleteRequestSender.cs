/*
 * Sends one DELETE request message that was built elsewhere and returns the result as a
 * ResponseMessage or as the raw HTTP response. The constructor fixes the internal client and the
 * request. ExecuteAsync first checks an optional private delegate and otherwise calls the client's
 * SendAsync. ExecuteRawAsync always calls SendRawAsync.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeDeleteRequestSender : BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeDeleteRequestSender, IRequestSender
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        
        public TenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeDeleteRequestSender(global::BriteNex.Client.InternalBifrostClient internalClient, global::BriteNex.Client.Models.RequestMessage request)
        {
            this._internalClient = internalClient;
            this.Request = request;
            // Options and ServiceProvider are read from the internal client once, here, so this
            // sender keeps whatever the client exposed when the sender was built.
            this.Options = this._internalClient.Options;
            this.ServiceProvider = this._internalClient.ServiceProvider;
        }
        
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.ResponseMessage>> customDeleteAsync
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
        
        public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.ResponseMessage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            if (this.customDeleteAsync != null)
            {
                // Only the stored request is handed over, so the cancellation token given to
                // ExecuteAsync does not reach the delegate.
                return await this.customDeleteAsync(this.Request);
            }
            
            return await this._internalClient.SendAsync<BriteNex.Client.Models.ResponseMessage>(this.Request, cancellationToken);
        }
        
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            // Raw execution does not check customDeleteAsync and goes to SendRawAsync even when
            // the delegate is set.
            return await this._internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
