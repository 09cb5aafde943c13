using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNode
{
    ITenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNodeRequestBinder
{
    ITenanciesTenancyIdIdentityVaultIdxUserValidateNtlmNodePostRequestSender Post(BriteNex.Client.Models.NtlmPasswordValidation body);
}
