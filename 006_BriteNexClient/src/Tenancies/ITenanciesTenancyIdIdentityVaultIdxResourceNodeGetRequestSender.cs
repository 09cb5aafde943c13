using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;
using System = global::System;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxResourceNodeGetRequestSender : IRequestSender
{
    BriteNex.Client.Options.BifrostClientOptions Options { get; }

    System.IServiceProvider ServiceProvider { get; }

    System.Threading.Tasks.Task<BriteNex.Client.Models.Responses.IdentityIdxResourceGetAllResponse> ExecuteAsync(System.Threading.CancellationToken cancellationToken = default);

    System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(System.Threading.CancellationToken cancellationToken = default);
}
