using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNode
{
    ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder
{
    ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder Select(string select);

    ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeRequestBinder Expand(string expand);

    ITenanciesTenancyIdIdentityVaultIdxUserIdxUserIdNodeGetRequestSender Get();
}
