using System;
using System.CodeDom.Compiler;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxDeviceNode
{
  ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNode this[Guid IdxDeviceId] { get; }

  ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxDeviceNodeGetRequestSender : IRequestSender
{
  BifrostClientOptions Options { get; }
  IServiceProvider ServiceProvider { get; }
  Task<IdentityIdxDeviceGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);
  Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}
