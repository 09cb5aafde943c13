/*
 * Outcome codes for an authorization attempt: success, HTTP, protocol, cancel or unknown error.
 */
namespace WELTERIA.PRIVERIO.Authentication.WebView { internal enum AuthorizationStatus
    {
        Success,
        ErrorHttp,
        ProtocolError,
        UserCancel,
        UnknownError,
    }
}
