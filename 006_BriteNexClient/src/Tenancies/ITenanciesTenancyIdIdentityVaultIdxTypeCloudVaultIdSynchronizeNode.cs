using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNode
{
    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodeRequestBinder
{
    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNodePostRequestSender Post(BriteNex.Client.Models.IdxOutbound body);
}
