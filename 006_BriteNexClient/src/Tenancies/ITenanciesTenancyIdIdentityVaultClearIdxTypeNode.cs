using System;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultClearIdxTypeNode
{
  ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNode this[Guid CloudVaultId] { get; }
  ITenanciesTenancyIdIdentityVaultClearIdxTypeAttributesNode Attributes { get; }
  ITenanciesTenancyIdIdentityVaultClearIdxTypeNodeRequestBinder Request();
}
