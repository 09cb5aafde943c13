namespace BriteNex.Client.Countries;

/// <summary>
/// Node representing the /Countries/{IsoCode}/Taxcategories/{TaxCategoryId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ICountriesIsoCodeTaxcategoriesTaxCategoryIdNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder Request();
}
