namespace BriteNex.Client.Countries;

/// <summary>
/// Node representing the /Countries/{IsoCode}/Taxcategories endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ICountriesIsoCodeTaxcategoriesNode
{
    /// <summary>
    /// Navigates to the /Countries/{IsoCode}/Taxcategories/{TaxCategoryId} endpoint.
    /// </summary>
    /// <param name="TaxCategoryId">The TaxCategoryId path parameter.</param>
    ICountriesIsoCodeTaxcategoriesTaxCategoryIdNode this[global::System.Guid TaxCategoryId] { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    ICountriesIsoCodeTaxcategoriesNodeRequestBinder Request();
}
