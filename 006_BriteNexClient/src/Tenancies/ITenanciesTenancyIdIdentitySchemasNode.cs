using System;
using System.CodeDom.Compiler;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentitySchemasNode
{
  ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentitySchemasNodeGetRequestSender : IRequestSender
{
  BifrostClientOptions Options { get; }
  IServiceProvider ServiceProvider { get; }
  Task<SchemasGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);
  Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}
