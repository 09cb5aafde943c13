using System;
using System.Linq;

namespace PRIVERIO.Client.Common.Helpers
{
  /// <summary>
  ///   A utility class for validating URLs.
  /// </summary>
  public static class UriValidator
  {
    // Default schemes to be considered valid - keep only web schemes
    private static readonly string[] DefaultAllowedSchemes = new[] { "http", "https" };

    /// <summary>
    ///   Validates if a given URL is valid and uses an allowed scheme.
    /// </summary>
    /// <param name="url">The URL to validate.</param>
    /// <param name="allowedSchemes">The allowed schemes to validate against. If null, default schemes are used.</param>
    /// <returns>True if the URL is valid and uses an allowed scheme; otherwise, false.</returns>
    public static bool IsValidUrl( string url, string[]? allowedSchemes = null )
    {
      // IsValidUrl returns false for malformed input but throws on null.
      if ( url == null )
      {
        throw new ArgumentNullException( nameof( url ) );
      }

      allowedSchemes ??= DefaultAllowedSchemes; // Use default schemes if none provided

      // Only absolute URLs pass, so a relative path such as "/docs" fails here.
      if ( !Uri.TryCreate( url, UriKind.Absolute, out Uri? uri ) )
      {
        return false;
      }

      // The format is checked before the scheme. ValidateUrl applies the same checks in the same
      // order but throws instead of returning false.
      return !HasInvalidFormat( uri ) && IsAllowedScheme( uri, allowedSchemes );
    }

    /// <summary>
    ///   Validates a given URL to ensure it is not null, uses an allowed scheme, and is in a valid format.
    /// </summary>
    /// <param name="url">The URL to validate.</param>
    /// <param name="originalInput">The original input string, used for error messages.</param>
    /// <param name="allowedSchemes">The allowed schemes to validate against. If null, default schemes are used.</param>
    /// <exception cref="ArgumentNullException">Thrown when the URL is null.</exception>
    /// <exception cref="UriFormatException">Thrown when the URL is not in a valid format or uses an unsupported scheme.</exception>
    public static void ValidateUrl( string url, string originalInput, string[]? allowedSchemes = null )
    {
      if ( url == null )
      {
        throw new ArgumentNullException( nameof( url ) );
      }

      allowedSchemes ??= DefaultAllowedSchemes; // Use default schemes if none provided

      if ( !Uri.TryCreate( url, UriKind.Absolute, out Uri? uri ) )
      {
        throw new UriFormatException( $"The URL '{url}' is not in a valid format for input {originalInput}" );
      }

      if ( HasInvalidFormat( uri ) )
      {
        throw new UriFormatException( $"The URL '{url}' is not in a valid format or is not localhost for input {originalInput}" );
      }

      if ( !IsAllowedScheme( uri, allowedSchemes ) )
      {
        throw new UriFormatException( $"The URL '{url}' uses an unsupported scheme for input {originalInput}. Allowed schemes are: {string.Join( ", ", allowedSchemes )}" );
      }
    }

    /// <summary>
    ///   Determines if the given URI has an invalid format.
    /// </summary>
    /// <param name="uri">The URI to check.</param>
    /// <returns>True if the URI has an invalid format; otherwise, false.</returns>
    private static bool HasInvalidFormat( Uri uri )
    {

      var trimmedUrl = uri.ToString().Trim('/');
      var uriLocalHost = uri.Host;
      return trimmedUrl.EndsWith( "." ) || // Disallow trailing dot
             trimmedUrl.Contains( ".." ) || // Disallow consecutive dots
             ( !uriLocalHost.Contains( "." ) &&
               !uriLocalHost.Contains( "localhost", StringComparison.OrdinalIgnoreCase ) ) || // Require a dotted host or localhost
             uriLocalHost.StartsWith( "." ); // Disallow host starting with a dot
    }

    /// <summary>
    ///   Determines if the given URI uses an allowed scheme.
    /// </summary>
    /// <param name="uri">The URI to check.</param>
    /// <param name="allowedSchemes">The allowed schemes to validate against.</param>
    /// <returns>True if the URI uses an allowed scheme; otherwise, false.</returns>
    private static bool IsAllowedScheme( Uri uri, string[] allowedSchemes )
    {
      // The comparison ignores case, so "HTTPS" in the list matches. An empty allowedSchemes array
      // rejects every URL.
      return allowedSchemes.Contains( uri.Scheme, StringComparer.OrdinalIgnoreCase );
    }
  }
}
