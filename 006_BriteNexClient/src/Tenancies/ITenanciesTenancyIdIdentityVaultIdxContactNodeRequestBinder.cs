using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxContactNodeRequestBinder
{
  ITenanciesTenancyIdIdentityVaultIdxContactNodeRequestBinder Select(string select);
  ITenanciesTenancyIdIdentityVaultIdxContactNodeRequestBinder Expand(string expand);
  ITenanciesTenancyIdIdentityVaultIdxContactNodeRequestBinder Filter(string filter);
  ITenanciesTenancyIdIdentityVaultIdxContactNodeRequestBinder OrderBy(string orderBy);
  ITenanciesTenancyIdIdentityVaultIdxContactNodeRequestBinder Top(int top);
  ITenanciesTenancyIdIdentityVaultIdxContactNodeRequestBinder Skip(int skip);
  ITenanciesTenancyIdIdentityVaultIdxContactNodeRequestBinder Count(bool count);
  ITenanciesTenancyIdIdentityVaultIdxContactNodeGetRequestSender Get();
}
