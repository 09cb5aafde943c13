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
    public interface ITenanciesTenancyIdPriverioLicensesNode
    {

        /// <summary>
        /// Navigates to a specific PRIVERIO license in the tenancy.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseIdNode this[ System.Guid LicenseId ]
        {
            get;
        }

        /// <summary>
        /// Navigates to a specific PRIVERIO license in the tenancy.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesLicenseKeyNode this[ string LicenseKey ]
        {
            get;
        }

        ITenanciesTenancyIdPriverioLicensesValidateNode Validate { get; }

        ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Request();
    }
}
