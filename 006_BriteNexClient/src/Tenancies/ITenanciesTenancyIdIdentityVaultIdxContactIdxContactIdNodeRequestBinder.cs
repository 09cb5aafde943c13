using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxContactIdxContactIdNodeRequestBinder
{
  ITenanciesTenancyIdIdentityVaultIdxContactIdxContactIdNodeRequestBinder Select(string select);
  ITenanciesTenancyIdIdentityVaultIdxContactIdxContactIdNodeRequestBinder Expand(string expand);
  ITenanciesTenancyIdIdentityVaultIdxContactIdxContactIdNodeGetRequestSender Get();
}
