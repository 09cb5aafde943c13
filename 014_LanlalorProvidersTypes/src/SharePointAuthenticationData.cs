/*
 * Scheme, realm, token string and expiry time for one SharePoint authentication.
 */
using System;

namespace Lanlalor.Providers.Types;

public class SharePointAuthenticationData
{
    public string SPOBaseAuthScheme { get; set; }

    public string SPOBaseAuthRealm { get; set; }

    public string SPOToken { get; set; }

    public DateTimeOffset SPOExpiryTime { get; set; }
}
