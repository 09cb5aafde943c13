namespace BriteNex.Client.Constants;

/// <summary>
/// HTTP header name constants.
/// </summary>
internal static class HttpHeaders
{
    /// <summary>
    /// Bifrost signature header name.
    /// </summary>
    internal const string BifrostSignature = "X-Bifrost-Signature";

    /// <summary>
    /// Issued at timestamp header name.
    /// </summary>
    internal const string IssuedAt = "X-Issued-At";

    /// <summary>
    /// Expiration timestamp header name.
    /// </summary>
    internal const string ExpiresAt = "X-Expires-At";

    /// <summary>
    /// Consumer signature header name.
    /// </summary>
    internal const string ConsumerSignature = "X-Consumer-Signature";

    /// <summary>
    /// Offline TTL header name.
    /// </summary>
    internal const string OfflineTtl = "X-Offline-Ttl";

    /// <summary>
    /// Key ID hint header name.
    /// </summary>
    internal const string KeyIdHint = "X-Key-Id-Hint";

    /// <summary>
    /// Key ID used header name.
    /// </summary>
    internal const string KeyIdUsed = "X-Key-Id-Used";

    /// <summary>
    /// Authorization header name.
    /// </summary>
    internal const string Authorization = "Authorization";

    /// <summary>
    /// Proxy authorization header name.
    /// </summary>
    internal const string ProxyAuthorization = "Proxy-Authorization";
}
