using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder
{
  ITenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder Select(string select);
  ITenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder Expand(string expand);
  ITenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder Filter(string filter);
  ITenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder OrderBy(string orderBy);
  ITenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder Top(int top);
  ITenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder Skip(int skip);
  ITenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder Count(bool count);
  ITenanciesTenancyIdIdentityVaultIdxGroupNodeGetRequestSender Get();
}
