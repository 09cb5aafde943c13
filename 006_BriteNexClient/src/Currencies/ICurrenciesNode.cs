namespace BriteNex.Client.Currencies;

/// <summary>
/// Node representing the /Currencies endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ICurrenciesNode
{
    /// <summary>
    /// Navigates to the /Currencies/{CurrencyId} endpoint.
    /// </summary>
    /// <param name="CurrencyId">The CurrencyId path parameter.</param>
    ICurrenciesCurrencyIdNode this[global::System.Guid CurrencyId] { get; }
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    ICurrenciesNodeRequestBinder Request();
}
