using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNode
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "set")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Creates a request
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesSetNodeRequestBinder(_internalClient, GetPath());
        }
    }
}
