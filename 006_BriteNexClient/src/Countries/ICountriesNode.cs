namespace BriteNex.Client.Countries;

/// <summary>
/// Node representing the /Countries endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ICountriesNode
{
    /// <summary>
    /// Navigates to the /Countries/{IsoCode} endpoint.
    /// </summary>
    /// <param name="IsoCode">The IsoCode path parameter.</param>
    ICountriesIsoCodeNode this[int IsoCode] { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    ICountriesNodeRequestBinder Request();
}
