using System;
using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxResourceNode
{
  ITenanciesTenancyIdIdentityVaultIdxResourceIdxResourceIdNode this[Guid IdxResourceId] { get; }

  ITenanciesTenancyIdIdentityVaultIdxResourceNodeRequestBinder Request();
}
