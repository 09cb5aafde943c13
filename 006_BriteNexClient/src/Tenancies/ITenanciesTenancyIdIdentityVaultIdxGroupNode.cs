using System;
using System.CodeDom.Compiler;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxGroupNode
{
  ITenanciesTenancyIdIdentityVaultIdxGroupIdxGroupIdNode this[Guid IdxGroupId] { get; }
  ITenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxGroupNodeGetRequestSender : IRequestSender
{
  BifrostClientOptions Options { get; }
  IServiceProvider ServiceProvider { get; }
  Task<IdentityIdxGroupGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);
  Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}
