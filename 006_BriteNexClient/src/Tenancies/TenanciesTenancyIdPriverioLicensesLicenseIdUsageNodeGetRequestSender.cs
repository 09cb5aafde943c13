/*
 * Executes the GET request built by the usage binder, including any fromDate, average, $select and
 * $expand values that binder added. It returns a LicenseUsageWithAverage or the raw
 * HttpResponseMessage. Construction stores the request and shared client and reads Options and
 * ServiceProvider from that client. The typed method honours an optional delegate ahead of the
 * client, and the raw method does not.
 */
#nullable enable
#region Using Directives

using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;

#endregion


namespace BriteNex.Client.Tenancies;

    /// <summary>
    /// Defines the TenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeGetRequestSender
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeGetRequestSender : ITenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeGetRequestSender, IRequestSender
    {
        
        /// <summary>
        /// Client used by both execution methods.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Override for the typed result: it receives Request and supplies the
        /// LicenseUsageWithAverage without going through the client.
        /// </summary>
        private Func<RequestMessage, Task<LicenseUsageWithAverage>>? customGetAsync;
        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeGetRequestSender" /> class.
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="request">The generated request</param>
        public TenanciesTenancyIdPriverioLicensesLicenseIdUsageNodeGetRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            // Request is get-only, so this sender executes only the request it was created with.
            this.Request = request;
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }
        
        /// <inheritdoc />
        public RequestMessage Request { get; }
        
        /// <inheritdoc />
        public BifrostClientOptions Options { get; }
        
        /// <inheritdoc />
        public IServiceProvider ServiceProvider { get; }
        
        /// <summary>
        /// Sends the request and returns the response model
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>LicenseUsageWithAverage</returns>
        public async Task<LicenseUsageWithAverage> ExecuteAsync(
            CancellationToken cancellationToken = default)
        {
            // A non-null delegate causes an early return, skipping SendAsync and the cancellation
            // token.
            if(this.customGetAsync != null)
            {
                LicenseUsageWithAverage result = await this.customGetAsync(this.Request);
                return result;
            }
            
            // Typed send. Failures from SendAsync are not handled here and propagate to the
            // caller.
            LicenseUsageWithAverage response = await _internalClient.SendAsync<
            LicenseUsageWithAverage>(this.Request, cancellationToken);
            return response;
        }
        
        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(
            CancellationToken cancellationToken = default)
        {
            // Returns the raw response undisposed, so the caller is responsible for disposing it.
            HttpResponseMessage response = await _internalClient.SendRawAsync(this.Request, cancellationToken);
            return response;
        }
    }
