/*
 * Executes one prebuilt GET request for the active-users route and returns either a
 * LicenseActiveUsers model or the raw HttpResponseMessage. The active-users binder creates this
 * sender. The constructor only stores the request and the shared client and takes Options and
 * ServiceProvider from that client. Typed execution prefers an optional delegate and otherwise
 * relies on the client's SendAsync.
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
    /// Defines the TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeGetRequestSender
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeGetRequestSender : ITenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeGetRequestSender, IRequestSender
    {
        
        /// <summary>
        /// Performs the actual send for both ExecuteAsync and ExecuteRawAsync.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// When assigned, ExecuteAsync returns this delegate's LicenseActiveUsers instead of
        /// sending through the client.
        /// </summary>
        private Func<RequestMessage, Task<LicenseActiveUsers>>? customGetAsync;
        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeGetRequestSender" /> class.
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="request">The generated request</param>
        public TenanciesTenancyIdPriverioLicensesLicenseIdActiveUsersNodeGetRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            this.Request = request;
            // Read from the client once, so later reads of Options and ServiceProvider return
            // these captured instances.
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
        /// <returns>LicenseActiveUsers</returns>
        public async Task<LicenseActiveUsers> ExecuteAsync(
            CancellationToken cancellationToken = default)
        {
            // The delegate comes first: a non-null value short-circuits the client call entirely.
            if(this.customGetAsync != null)
            {
                // The delegate sees only the stored Request, not the cancellation token.
                LicenseActiveUsers result = await this.customGetAsync(this.Request);
                return result;
            }
            
            // Turning the response into LicenseActiveUsers and handling failures are left to
            // SendAsync. There is no try/catch here, so any exception it throws reaches the caller
            // unchanged.
            LicenseActiveUsers response = await _internalClient.SendAsync<
            LicenseActiveUsers>(this.Request, cancellationToken);
            return response;
        }
        
        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(
            CancellationToken cancellationToken = default)
        {
            // Bypasses the delegate and any model conversion. The caller receives the
            // HttpResponseMessage undisposed and is responsible for disposing it.
            HttpResponseMessage response = await _internalClient.SendRawAsync(this.Request, cancellationToken);
            return response;
        }
    }
