using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies
{
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeGetRequestSender : ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;

        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNodeGetRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }

        private Func<RequestMessage, Task<AuthenticationApplicationsPoliciesGetAllResponse>>? customGetAsync { get; set; }

        public RequestMessage Request { get; }

        public BifrostClientOptions Options { get; }

        public IServiceProvider ServiceProvider { get; }

        public async Task<AuthenticationApplicationsPoliciesGetAllResponse> ExecuteAsync(
            CancellationToken cancellationToken = default)
        {
            if (customGetAsync != null)
            {
                return await customGetAsync(Request);
            }

            return await _internalClient.SendAsync<AuthenticationApplicationsPoliciesGetAllResponse>(
                Request, cancellationToken);
        }

        public async Task<HttpResponseMessage> ExecuteRawAsync(
            CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
}
