using BriteNex.Client.Models.Responses;
using System;
using System.Collections.Generic;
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
    /// Request binder for TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;
        private string _expand;
        private string _select;
        private string _filter;
        private string _orderBy;
        private int? _top;
        private int? _skip;
        private bool? _count;

        public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder(
            InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>
        /// Sets the OData $expand query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder Expand(string expand)
        {
            _expand=expand;
            return this;
        }

        /// <summary>
        /// Sets the OData $select query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder Select(string select)
        {
            _select=select;
            return this;
        }

        /// <summary>
        /// Sets the OData $filter query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder Filter(string filter)
        {
            _filter=filter;
            return this;
        }

        /// <summary>
        /// Sets the OData $orderBy query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder OrderBy(string orderBy)
        {
            _orderBy=orderBy;
            return this;
        }

        /// <summary>
        /// Sets the OData $top query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder Top(int top)
        {
            _top=top;
            return this;
        }

        /// <summary>
        /// Sets the OData $skip query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder Skip(int skip)
        {
            _skip=skip;
            return this;
        }

        /// <summary>
        /// Sets the OData $count query parameter
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeRequestBinder Count(bool count)
        {
            _count=count;
            return this;
        }

        /// <summary>
        /// Builds the GET request sender
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeGetRequestSender Get()
        {
            var queryString = string.Empty;
            queryString=InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
                { "$expand", _expand },
                { "$select", _select },
                { "$filter", _filter },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count }
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryString, "1", 
                false, null, null, false, false, null);
            var action = new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeGetRequestSender(_internalClient, request);
            return action;
        }
    }
    /// <summary>
    /// Request sender for TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeGetRequestSender
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeGetRequestSender : ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeGetRequestSender, IRequestSender
    {
        private readonly InternalBifrostClient _internalClient;

        public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNodeGetRequestSender(
            InternalBifrostClient internalClient, RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }

        private Func<RequestMessage, Task<AuthenticationChallengesGetResponse>> customGetAsync { get; set; }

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
        /// Executes the GET request asynchronously
        /// </summary>
        public async Task<AuthenticationChallengesGetResponse> ExecuteAsync( CancellationToken cancellationToken = default)
        {
            if (customGetAsync != null)
            {
                return await customGetAsync(Request);
            }
            return await _internalClient.SendAsync<AuthenticationChallengesGetResponse>(Request, cancellationToken);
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
