using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder
{
  ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder Select(string select);
  ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder Expand(string expand);
  ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeGetRequestSender Get();
}
