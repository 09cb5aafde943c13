using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using BriteNex.Client;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioLicensesNodePostRequestSender : IRequestSender
    {
        BriteNex.Client.Options.BifrostClientOptions Options { get; }
        global::System.IServiceProvider ServiceProvider { get; }

        Task<BriteNex.Client.Models.License> ExecuteAsync(CancellationToken cancellationToken = default);

        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }
}
