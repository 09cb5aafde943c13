/*
 * Shared error texts for reporting file, token, licence, cache-path and request failures.
 */
namespace BriteNex.Client.Constants;

public static class Errors
{
    public const string FileNotExists = "File not exists";
    public const string UnableToProcessTheRequest = "Unable to process the request";
    public const string TokenWasNullOrEmpty = "Token supplied was null or empty";
    public const string LicenceWasNullOrEmpty = "Licence supplied was null or empty";
    public const string UnknownTokenRequestError = "Unknown token request error";
    public const string InvalidCacheFilePath = "Invalid cache file path detected.";

    /// <summary>
    /// Prefixes the given detail, so "timeout" becomes "Token request failed: timeout".
    /// </summary>
    public static string GetTokenRequestErrorMessage(string errorMessage) => $"Token request failed: {errorMessage}";
}
