/*
 * Holds the OAuth2 response_type value that requests an authorization code.
 */
namespace WELTERIA.PRIVERIO.Authentication.WebView { internal static class OAuth2ResponseType
    {
        public const string Code = "code";
    }
}
