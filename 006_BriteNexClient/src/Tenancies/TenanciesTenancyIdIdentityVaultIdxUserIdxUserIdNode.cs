using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for TenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNode
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNode(RequestNode? parent, string idxUserId, InternalBifrostClient internalClient) : base(parent, "idx-user-id", idxUserId)
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Creates a request
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder(_internalClient, GetPath());
        }
    }
}
