using System.Net.Http;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioLicensesNodeRequestBinder
    {

        /// <summary>
        /// Selects properties to be returned
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Select(string select);

        /// <summary>
        /// Expands related entities inline
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Sorts the results, based on a property
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesNodeRequestBinder OrderBy(string orderBy);

        /// <summary>
        /// Returns only the first n results
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Top(int top);

        /// <summary>
        /// Skips the first n results
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Skip(int skip);

        /// <summary>
        /// Includes a count of the matching results
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesNodeRequestBinder Count(bool count);

        /// <summary>
        /// POST a priverio license for a specified application and policy.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesNodePostRequestSender Post(BriteNex.Client.Models.License body);

        /// <summary>
        /// GET all existing priverio licenses.
        /// </summary>
        ITenanciesTenancyIdPriverioLicensesNodeGetRequestSender Get();
    }
}
