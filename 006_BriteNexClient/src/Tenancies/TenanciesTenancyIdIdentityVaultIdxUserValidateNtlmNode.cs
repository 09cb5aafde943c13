using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for TenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNode
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "validate-ntlm")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Creates a request
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNodeRequestBinder(_internalClient, GetPath());
        }
    }
}
