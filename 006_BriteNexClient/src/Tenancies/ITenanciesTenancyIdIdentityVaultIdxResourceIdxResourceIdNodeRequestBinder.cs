using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder
{
  ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder Select(string select);
  ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeRequestBinder Expand(string expand);
  ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNodeGetRequestSender Get();
}
