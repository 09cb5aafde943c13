using BriteNex.Client.Models;
using BriteNex.Client.Options;

using System.CodeDom.Compiler;
using System.Text.Json;
using System.Net.Http.Headers;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request sender for GET operation
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdGcrsGcrIdVersionsNodeGetRequestSender : ITenanciesTenancyIdGcrsGcrIdVersionsNodeGetRequestSender, IRequestSender
    {
        #region Constructors

        private readonly InternalBifrostClient internalClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdGcrsGcrIdVersionsNodeGetRequestSender"/> class.
        /// </summary>
        /// <param name="internalClient">The internal client.</param>
        /// <param name="request">The request message.</param>
        public TenanciesTenancyIdGcrsGcrIdVersionsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
        {
            this.internalClient = internalClient;
            Request = request;
            Options = internalClient.Options;
            ServiceProvider = internalClient.ServiceProvider;
        }

        #endregion Constructors

        #region Properties

        /// Gets or sets the custom get async.
        private Func<RequestMessage, Task<global::BriteNex.Client.Models.Responses.GcrVersionsTenanciesGetAllResponse>>? customGetAsync { get; set; }

        /// <summary>
        /// Get request message
        /// </summary>
        public RequestMessage Request { get; }

        /// <summary>
        /// Gets the service provider.
        /// </summary>
        public IServiceProvider ServiceProvider { get; }

        /// <summary>
        /// Gets client options
        /// </summary>
        public BifrostClientOptions Options { get; }

        #endregion Properties

        #region API

        /// <summary>
        /// Executes the request asynchronously
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        public async Task<global::BriteNex.Client.Models.Responses.GcrVersionsTenanciesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            if (customGetAsync != null)
            {
                return await customGetAsync(Request);
            }

            return await internalClient.SendAsync<global::BriteNex.Client.Models.Responses.GcrVersionsTenanciesGetAllResponse>(Request, cancellationToken);
        }

        /// <summary>
        /// Gets the response metadata and a stream from calling the API
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>API response metadata and stream</returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            return await internalClient.SendRawAsync(Request, cancellationToken);
        }

        #endregion API
    }
}
