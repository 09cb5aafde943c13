using System.Collections.Generic;

namespace ODSyncRemover.Models
{
    /// <summary>
    /// Cached authentication data, deserialized from the decrypted auth cache.
    /// 
    /// USAGE: call GetTokenForWebUrl to obtain the Bearer token for a specific tenant web URL.
    /// 
    /// Example:
    ///   string token = authData.GetTokenForWebUrl("https://tenant-my.sharepoint.example");
    /// </summary>
    public sealed class AuthData
    {
        public List<SharePointAuthData>? SPOAuthentications { get; set; }

        /// <summary>
        /// Finds the SharePoint access token for a given web URL.
        /// Matches the SPOBaseAuthRealm field against the host of webUrl.
        /// </summary>
        /// <param name="webUrl">
        /// The full web URL of the tenant.
        /// The protocol is ignored — only the host and optional port are matched
        /// against SPOBaseAuthRealm.
        /// </param>
        /// <returns>
        /// The SPOToken for the matching realm, or null if not found.
        /// </returns>
        public string? GetTokenForWebUrl(string webUrl)
        {
            // An empty or absent list means no tenant is cached, so no token can be returned.
            if (SPOAuthentications == null || SPOAuthentications.Count == 0)
                return null;

            // A relative or malformed URL cannot yield a host, so it is treated the same as no
            // match.
            if (!System.Uri.TryCreate(webUrl, System.UriKind.Absolute, out var webUri))
                return null;

            string realmHost = webUri.IsDefaultPort
                ? webUri.Host
                : $"{webUri.Host}:{webUri.Port}";

            // Comparison is case-insensitive and the first matching entry wins if several share a
            // realm.
            var match = SPOAuthentications.FirstOrDefault(
                spo => string.Equals(spo.SPOBaseAuthRealm, realmHost,
                                     System.StringComparison.OrdinalIgnoreCase));
            return match?.SPOToken;
        }
    }

    /// <summary>
    /// One entry per tenant.
    /// </summary>
    public sealed class SharePointAuthData
    {
        /// <summary>Realm key — the host, or "host:port", of the tenant's web URL.</summary>
        public string? SPOBaseAuthRealm { get; set; }

        /// <summary>Access token, used as Bearer for REST calls.</summary>
        public string? SPOToken { get; set; }
    }
}
