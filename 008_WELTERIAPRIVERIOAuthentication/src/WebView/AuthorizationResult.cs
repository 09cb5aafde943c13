namespace WELTERIA.PRIVERIO.Authentication.WebView
{
    /// <summary>
    /// How the sign-in window ended; Url is the redirect URL reached, null when none was.
    /// </summary>
    internal class AuthorizationResult
    {
        public AuthorizationStatus Status { get; }
        public string Url { get; }

        public AuthorizationResult(AuthorizationStatus status, string url)
        {
            Status = status;
            Url = url;
        }
    }
}
