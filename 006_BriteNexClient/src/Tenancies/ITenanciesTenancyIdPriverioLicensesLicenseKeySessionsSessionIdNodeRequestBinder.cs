using System.Net.Http;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeRequestBinder
    {

        /// <summary>
        /// Selects properties to be returned
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeRequestBinder Select(string select);

        /// <summary>
        /// Expands related entities inline
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeRequestBinder Expand(string expand);

        /// <summary>
        /// GET a priverio session by its license key and session id.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeGetRequestSender Get();

        /// <summary>
        /// DELETE a priverio session by its license key and session id.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseKeySessionsSessionIdNodeDeleteRequestSender Delete();
    }
}
