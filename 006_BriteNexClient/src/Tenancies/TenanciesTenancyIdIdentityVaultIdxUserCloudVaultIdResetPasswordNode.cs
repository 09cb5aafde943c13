using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNode
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "reset-password")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Creates a request
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNodeRequestBinder(_internalClient, GetPath());
        }
    }
}
