using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder
{
  ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Select(string select);
  ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Expand(string expand);
  ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Filter(string filter);
  ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder OrderBy(string orderBy);
  ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Top(int top);
  ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Skip(int skip);
  ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Count(bool count);
  ITenanciesTenancyIdIdentityVaultIdxDeviceNodeGetRequestSender Get();
}
