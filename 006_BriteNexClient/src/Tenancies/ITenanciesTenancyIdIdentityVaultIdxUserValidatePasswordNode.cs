using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNode
{
    ITenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNodeRequestBinder
{
    ITenanciesTenancyIdIdentityVaultIdxUserValidatePasswordNodePostRequestSender Post(BriteNex.Client.Models.PasswordValidation body);
}
