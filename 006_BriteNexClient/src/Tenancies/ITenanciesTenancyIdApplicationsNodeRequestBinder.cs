using System.CodeDom.Compiler;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder interface for configuring requests targeting 'applications'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdApplicationsNodeRequestBinder
{
    /// <summary>
    /// Sets OData $select query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets OData $filter query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Sets OData $expand query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Sets OData $orderby query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Sets OData $top query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsNodeRequestBinder Top(int top);

    /// <summary>
    /// Sets OData $skip query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Sets OData $count query option.
    /// </summary>
    ITenanciesTenancyIdApplicationsNodeRequestBinder Count(bool count);

    /// <summary>
    /// Prepares a GET request.
    /// </summary>
    ITenanciesTenancyIdApplicationsNodeGetRequestSender Get();
}
