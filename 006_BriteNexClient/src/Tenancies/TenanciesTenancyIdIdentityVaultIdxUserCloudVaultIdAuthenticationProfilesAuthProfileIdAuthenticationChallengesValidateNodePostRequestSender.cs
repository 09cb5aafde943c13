using BriteNex.Client.Models.Responses;
using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request sender for TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesValidateNodePostRequestSender
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesValidateNodePostRequestSender : ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesValidateNodePostRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;

        public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesValidateNodePostRequestSender(
            InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }

        private Func<RequestMessage, Task<ResponseMessage>> customPostAsync { get; set; }

        /// <summary>
        /// Gets the request message
        /// </summary>
        public RequestMessage Request { get; }

        /// <summary>
        /// Gets the Bifrost client options
        /// </summary>
        public BriteNex.Client.Options.BifrostClientOptions Options { get; }

        /// <summary>
        /// Gets the service provider
        /// </summary>
        public IServiceProvider ServiceProvider { get; }

        /// <summary>
        /// Executes the POST request asynchronously
        /// </summary>
        public async Task<ResponseMessage> ExecuteAsync( CancellationToken cancellationToken = default)
        {
            if (customPostAsync != null)
            {
                return await customPostAsync(Request);
            }
            return await _internalClient.SendAsync<ResponseMessage>(Request, cancellationToken);
        }

        /// <summary>
        /// Executes the request and returns the raw HTTP response message
        /// Useful when you need access to original headers or status codes
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync( CancellationToken cancellationToken = default)
        {
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
}
