using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentitySynchronizeNodeRequestBinder
{
  ITenanciesTenancyIdIdentitySynchronizeNodePostRequestSender Post(IdxQueueSynchronization body);
}
