using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for TenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNode
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "validate-password")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Creates a request
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNodeRequestBinder(_internalClient, GetPath());
        }
    }
}
