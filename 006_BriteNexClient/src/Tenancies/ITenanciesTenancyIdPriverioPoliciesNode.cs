using System;
using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using Microsoft.Extensions.DependencyInjection;
using IdentityModel.Client;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioPoliciesNode
    {

        /// <summary>
        /// Navigates to a specific PRIVERIO policy in the tenancy.
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesPolicyIdNode this[ System.Guid PolicyId ]
        {
            get;
        }

        ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Request();
    }
}
