using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNode
{
    ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNodeRequestBinder
{
    ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdResetPasswordNodePostRequestSender Post(BriteNex.Client.Models.IDxUserResetPassword body);
}
