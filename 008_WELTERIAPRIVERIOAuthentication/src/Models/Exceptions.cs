namespace WELTERIA.PRIVERIO.Authentication.Models
{
    /// <summary>
    /// Container for the sign-in error types; each is nested, so callers catch them as
    /// Exceptions.TypeName.
    /// </summary>
    public class Exceptions
    {
        /// <summary>
        /// Raised when sign-in may be failing because consent has not been granted, letting callers
        /// handle it apart from other sign-in failures.
        /// </summary>
        public class AuthenticationPossibleConsentException : Exception
        {
            public AuthenticationPossibleConsentException() { }
            public AuthenticationPossibleConsentException(string message) : base(message) { }
            public AuthenticationPossibleConsentException(string message, Exception inner) : base(message, inner) { }
        }

        /// <summary>
        /// Thrown when the user closes the authentication window without providing credentials
        /// </summary>
        public class InteractiveAuthenticationFailed : Exception
        {
            public InteractiveAuthenticationFailed() { }
            public InteractiveAuthenticationFailed(string message) : base(message) { }
            public InteractiveAuthenticationFailed(string message, Exception inner) : base(message, inner) { }
        }

        /// <summary>
        /// Thrown when the silent authentication has failed
        /// </summary>
        public class SilentAuthenticationFailed : Exception
        {
            public SilentAuthenticationFailed() { }
            public SilentAuthenticationFailed(string message) : base(message) { }
            public SilentAuthenticationFailed(string message, Exception inner) : base(message, inner) { }
        }

        /// <summary>
        /// Thrown when we are unable to authenticate the user using the WAM broker due to the "hidden" token error
        /// </summary>
        public class WAMBrokerHiddenExcpetion : Exception
        {
            public WAMBrokerHiddenExcpetion() { }
            public WAMBrokerHiddenExcpetion(string message) : base(message) { }
            public WAMBrokerHiddenExcpetion(string message, Exception inner) : base(message, inner) { }
        }

        /// <summary>
        /// Thrown when we are unable to authenticate the user using the WAM broker due to a error message.
        /// </summary>
        public class WAMBrokerVisibleExcpetion : Exception
        {
            public WAMBrokerVisibleExcpetion() { }
            public WAMBrokerVisibleExcpetion(string message) : base(message) { }
            public WAMBrokerVisibleExcpetion(string message, Exception inner) : base(message, inner) { }
        }

        /// <summary>
        /// Raised when the installed WebView2 runtime is older than the version the caller requires
        /// through MinWebViewVersion.
        /// </summary>
        public class WebViewVersionTooLowException : Exception
        {
            public WebViewVersionTooLowException() { }
            public WebViewVersionTooLowException(string message) : base(message) { }
            public WebViewVersionTooLowException(string message, Exception inner) : base(message, inner) { }
        }
    }
}
