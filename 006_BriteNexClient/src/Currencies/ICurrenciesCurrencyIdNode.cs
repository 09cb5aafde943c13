namespace BriteNex.Client.Currencies;

/// <summary>
/// Node representing the /Currencies/{CurrencyId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ICurrenciesCurrencyIdNode
{
    /// <summary>
    /// Configures and creates a request.
    /// </summary>
    ICurrenciesCurrencyIdNodeRequestBinder Request();
}
