using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdNode
{
  ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdStatusNode Status { get; }
  ITenanciesTenancyIdIdentitySynchronizeSynchronizationIdTerminateNode Terminate { get; }
}
