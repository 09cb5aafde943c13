namespace BriteNex.Client.Countries;

/// <summary>
/// Node representing the /Countries/{IsoCode} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ICountriesIsoCodeNode
{
    /// <summary>
    /// Navigates to the /Countries/{IsoCode}/Taxcategories endpoint.
    /// </summary>
    ICountriesIsoCodeTaxcategoriesNode Taxcategories { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    ICountriesIsoCodeNodeRequestBinder Request();
}
