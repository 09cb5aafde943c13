using System.CodeDom.Compiler;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultClearNode
{
  ITenanciesTenancyIdIdentityVaultClearIdxTypeNode this[IDxType IdxType] { get; }
  ITenanciesTenancyIdIdentityVaultClearNodeRequestBinder Request();
}
