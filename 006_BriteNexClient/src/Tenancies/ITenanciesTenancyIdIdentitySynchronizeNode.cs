using System;
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentitySynchronizeNode
{
  ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdNode this[Guid SynchronizationId] { get; }
  ITenanciesTenancyIdIdentitySynchronizeSyncsNode Syncs { get; }
  ITenanciesTenancyIdIdentitySynchronizeNodeRequestBinder Request();
}
