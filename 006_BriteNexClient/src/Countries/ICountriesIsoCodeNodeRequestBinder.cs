namespace BriteNex.Client.Countries;

/// <summary>
/// Request binder for the /Countries/{IsoCode} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ICountriesIsoCodeNodeRequestBinder
{
    /// <summary>
    /// Sets the $select query parameter.
    /// </summary>
    /// <param name="select">The select value.</param>
    ICountriesIsoCodeNodeRequestBinder Select(string select);
    /// <summary>
    /// Sets the $expand query parameter.
    /// </summary>
    /// <param name="expand">The expand value.</param>
    ICountriesIsoCodeNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    ICountriesIsoCodeNodeGetRequestSender Get();
}
