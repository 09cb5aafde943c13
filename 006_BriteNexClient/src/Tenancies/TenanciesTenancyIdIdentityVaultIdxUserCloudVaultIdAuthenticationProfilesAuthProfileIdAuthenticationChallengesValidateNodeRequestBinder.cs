using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request binder for TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesValidateNodeRequestBinder
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesValidateNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesValidateNodeRequestBinder
    {
        private readonly InternalBifrostClient _internalClient;
        private readonly string _route;

        public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesValidateNodeRequestBinder(
            InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
        }

        /// <summary>
        /// Builds the POST request sender
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesValidateNodePostRequestSender Post(BriteNex.Client.Models.ValidateAuthenticationChallenge body)
        {
            var queryString = string.Empty;
            queryString=InternalBifrostClient.BuildQueryParams(new Dictionary<string, object>
            {
            });
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryString, "1", 
                false, body, "application/json", false, false, null);
            var action = new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesValidateNodePostRequestSender(_internalClient, request);
            return action;
        }
    }
}
