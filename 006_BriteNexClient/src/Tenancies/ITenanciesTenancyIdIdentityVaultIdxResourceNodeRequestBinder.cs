using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder
{
    ITenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder Select(string select);

    ITenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder Expand(string expand);

    ITenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder Filter(string filter);

    ITenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder OrderBy(string orderBy);

    ITenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder Top(int top);

    ITenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder Skip(int skip);

    ITenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder Count(bool count);

    ITenanciesTenancyIdIdentityVaultIdxResourceNodeGetRequestSender Get();
}
