using System.Net.Http;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNodeRequestBinder
    {

        /// <summary>
        /// GET the referenced resource.
        /// </summary>
        ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdNodeGetRequestSender Get();
    }
}
