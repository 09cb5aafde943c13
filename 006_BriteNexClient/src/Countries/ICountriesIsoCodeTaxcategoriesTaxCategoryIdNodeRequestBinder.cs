namespace BriteNex.Client.Countries;

/// <summary>
/// Request binder for the /Countries/{IsoCode}/Taxcategories/{TaxCategoryId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder
{
    /// <summary>
    /// Sets the $select query parameter.
    /// </summary>
    /// <param name="select">The select value.</param>
    ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder Select(string select);
    /// <summary>
    /// Sets the $expand query parameter.
    /// </summary>
    /// <param name="expand">The expand value.</param>
    ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    ICountriesIsoCodeTaxcategoriesTaxCategoryIdNodeGetRequestSender Get();
}
