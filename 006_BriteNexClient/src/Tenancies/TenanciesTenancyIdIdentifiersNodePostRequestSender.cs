/*
 * Sends a prepared POST request message and returns the result as a TenancyIdentifier or as the
 * raw HTTP response. The request, with any body it carries, and the internal client are fixed at
 * construction. ExecuteAsync uses an optional private delegate when one is set and otherwise calls
 * SendAsync. ExecuteRawAsync always calls SendRawAsync.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentifiersNodePostRequestSender : BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodePostRequestSender, IRequestSender
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        
        public TenanciesTenancyIdIdentifiersNodePostRequestSender(global::BriteNex.Client.InternalBifrostClient internalClient, global::BriteNex.Client.Models.RequestMessage request)
        {
            this._internalClient = internalClient;
            this.Request = request;
            this.Options = this._internalClient.Options;
            // Both values are captured from the internal client once, when the sender is built.
            this.ServiceProvider = this._internalClient.ServiceProvider;
        }
        
        /// <summary>
        /// While null, ExecuteAsync posts through the internal client; when set, it alone produces
        /// the TenancyIdentifier.
        /// </summary>
        private global::System.Func<BriteNex.Client.Models.RequestMessage, global::System.Threading.Tasks.Task<BriteNex.Client.Models.TenancyIdentifier>> customPostAsync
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
        
        public async global::System.Threading.Tasks.Task<BriteNex.Client.Models.TenancyIdentifier> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            if (this.customPostAsync != null)
            {
                // Only the request is passed, so the cancellationToken argument does not reach the
                // delegate.
                return await this.customPostAsync(this.Request);
            }
            
            return await this._internalClient.SendAsync<BriteNex.Client.Models.TenancyIdentifier>(this.Request, cancellationToken);
        }
        
        public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            // Raw execution bypasses customPostAsync even when the delegate is set.
            return await this._internalClient.SendRawAsync(this.Request, cancellationToken);
        }
    }
}
