using System;
using System.Threading.Tasks;
using System.Threading;
using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodePostRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodePostRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _client;
        private Func<RequestMessage, Task<BriteNex.Client.Models.ResponseMessage>>? customPostAsync;

        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            _client = internalClient;
            Request = request;
            Options = _client.Options;
            ServiceProvider = _client.ServiceProvider;
        }
        
        public RequestMessage Request { get; }
        public Options.BifrostClientOptions Options { get; }
        public IServiceProvider ServiceProvider { get; }
        
        
        public async Task<BriteNex.Client.Models.ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customPostAsync != null)
            {
                return await customPostAsync.Invoke(Request);
            }
            return await _client.SendAsync<BriteNex.Client.Models.ResponseMessage>(Request, cancellationToken);
        }
        
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await _client.SendRawAsync(Request, cancellationToken);
        }
    }
}
