namespace BriteNex.Client.Countries;

/// <summary>
/// Request binder for the /Countries/{IsoCode}/Taxcategories endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ICountriesIsoCodeTaxcategoriesNodeRequestBinder
{
    /// <summary>
    /// Sets the $select query parameter.
    /// </summary>
    /// <param name="select">The select value.</param>
    ICountriesIsoCodeTaxcategoriesNodeRequestBinder Select(string select);
    /// <summary>
    /// Sets the $expand query parameter.
    /// </summary>
    /// <param name="expand">The expand value.</param>
    ICountriesIsoCodeTaxcategoriesNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Sets the $orderby query parameter.
    /// </summary>
    /// <param name="orderBy">The orderBy value.</param>
    ICountriesIsoCodeTaxcategoriesNodeRequestBinder OrderBy(string orderBy);
    /// <summary>
    /// Sets the $top query parameter.
    /// </summary>
    /// <param name="top">The top value.</param>
    ICountriesIsoCodeTaxcategoriesNodeRequestBinder Top(int top);
    /// <summary>
    /// Sets the $skip query parameter.
    /// </summary>
    /// <param name="skip">The skip value.</param>
    ICountriesIsoCodeTaxcategoriesNodeRequestBinder Skip(int skip);
    /// <summary>
    /// Sets the $count query parameter.
    /// </summary>
    /// <param name="count">The count value.</param>
    ICountriesIsoCodeTaxcategoriesNodeRequestBinder Count(bool count);
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    ICountriesIsoCodeTaxcategoriesNodeGetRequestSender Get();
}
