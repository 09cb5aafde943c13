namespace BriteNex.Client.Currencies;

/// <summary>
/// Request binder for the /Currencies/{CurrencyId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ICurrenciesCurrencyIdNodeRequestBinder
{
    /// <summary>
    /// Sets the $select query parameter.
    /// </summary>
    /// <param name="select">The select value.</param>
    ICurrenciesCurrencyIdNodeRequestBinder Select(string select);
    /// <summary>
    /// Sets the $expand query parameter.
    /// </summary>
    /// <param name="expand">The expand value.</param>
    ICurrenciesCurrencyIdNodeRequestBinder Expand(string expand);
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    ICurrenciesCurrencyIdNodeGetRequestSender Get();
}
