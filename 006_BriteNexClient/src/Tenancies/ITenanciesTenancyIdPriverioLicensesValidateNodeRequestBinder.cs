using System.Net.Http;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioLicensesValidateNodeRequestBinder
    {

        /// <summary>
        /// Validate telemetry concerning the priverio client.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesValidateNodePostRequestSender Post(BriteNex.Client.Models.PriverioClientTelemetry body);
    }
}
