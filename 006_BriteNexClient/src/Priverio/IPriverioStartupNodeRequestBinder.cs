namespace BriteNex.Client.Priverio;

/// <summary>
/// Request binder for the /Priverio/Startup endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IPriverioStartupNodeRequestBinder
{
    /// <summary>
    /// Sets the licenseKey query parameter.
    /// </summary>
    /// <param name="licenseKey">The licenseKey value.</param>
    IPriverioStartupNodeRequestBinder LicenseKey(string licenseKey);
    /// <summary>
    /// Creates a GET request.
    /// </summary>
    /// <returns>The request sender.</returns>
    IPriverioStartupNodeGetRequestSender Get();
}
