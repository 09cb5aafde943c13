using System;
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultClearIdxTypeNodePostRequestSender : IRequestSender
{
  BifrostClientOptions Options { get; }
  IServiceProvider ServiceProvider { get; }
  Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default);
  Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}
