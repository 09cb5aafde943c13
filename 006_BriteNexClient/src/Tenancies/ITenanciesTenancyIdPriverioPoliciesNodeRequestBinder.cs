using System.Net.Http;
using BriteNex.Client.Models;
using Microsoft.Extensions.DependencyInjection;

#nullable disable

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder
    {

        /// <summary>
        /// Filters the results, based on a boolean condition
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Filter(string filter);

        /// <summary>
        /// Selects properties to be returned
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Select(string select);

        /// <summary>
        /// Expands related entities inline
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Sorts the results, based on a property
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder OrderBy(string orderBy);

        /// <summary>
        /// Returns only the first n results
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Top(int top);

        /// <summary>
        /// Skips the first n results
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Skip(int skip);

        /// <summary>
        /// Includes a count of the matching results
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesNodeRequestBinder Count(bool count);

        /// <summary>
        /// GET all existing priverio policies.
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesNodeGetRequestSender Get();

        /// <summary>
        /// POST a new priverio policy.
        /// </summary>
        ITenanciesTenancyIdPriverioPoliciesNodePostRequestSender Post(BriteNex.Client.Models.PriverioPolicy body);
    }
}
