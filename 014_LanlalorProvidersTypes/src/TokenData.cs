/*
 * Per-user token bundle: identity fields, a Graph token and ID token with its expiry, the user
 * agent header value, and a list of SharePoint authentications.
 */
using System;
using System.Collections.Generic;

namespace Lanlalor.Providers.Types;

public class TokenData
{
    public string Username { get; set; }

    public string GraphUserId { get; set; }

    public string GraphTenancyId { get; set; }

    public Guid TenancyId { get; set; }

    public string GraphToken { get; set; }

    public string GraphIdToken { get; set; }

    public string UserAgentHeader { get; set; }

    public DateTimeOffset GraphExpiryTime { get; set; }

    /// <summary>
    /// Not initialised here, so it stays null until assigned.
    /// </summary>
    public List<SharePointAuthenticationData> SPOAuthentications { get; set; }
}
