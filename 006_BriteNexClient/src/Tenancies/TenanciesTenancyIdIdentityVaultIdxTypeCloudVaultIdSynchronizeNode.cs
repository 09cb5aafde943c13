/*
 * Node for the fixed "synchronize" segment below a cloud vault id. It has no children and only
 * passes its path and the shared client to a binder through Request(), where the POST with its
 * body is built.
 */
#nullable enable
using BriteNex.Client.Enums;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "synchronize")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// A new binder is made on every call, from the path as it stands then.
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
