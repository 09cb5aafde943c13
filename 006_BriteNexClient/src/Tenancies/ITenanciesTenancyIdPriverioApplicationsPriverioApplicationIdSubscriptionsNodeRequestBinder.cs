using System.Net.Http;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodeRequestBinder
    {

        /// <summary>
        /// POST a new subscription to track a PRIVERIO resource.
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsNodePostRequestSender Post(BriteNex.Client.Models.PriverioSubscription body);
    }
}
