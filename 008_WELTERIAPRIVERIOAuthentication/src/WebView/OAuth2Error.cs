/*
 * Holds the OAuth2 error codes for login required and authorization pending as string constants.
 */
namespace WELTERIA.PRIVERIO.Authentication.WebView {
    internal static class OAuth2Error
    {
        public const string LoginRequired = "login_required";
        public const string AuthorizationPending = "authorization_pending";
    }
}
