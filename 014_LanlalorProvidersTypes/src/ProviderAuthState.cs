using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Types;

[Serializable]
public class ProviderAuthState : TokenData
{
    public ProviderAuthState(AuthenticationData authenticationData)
    {
        Username = authenticationData?.Username;
        // AuthInformation is a JSON-serialised TokenData. When it is null, only Username is set
        // and every token field keeps its default.
        TokenData authInfo = authenticationData?.AuthInformation != null ? JsonConvert.DeserializeObject<TokenData>(authenticationData.AuthInformation) : null;
        if (authInfo != null)
        {
            UserAgentHeader = authInfo.UserAgentHeader;
            GraphUserId = authInfo.GraphUserId;
            GraphTenancyId = authInfo.GraphTenancyId;
            TenancyId = authInfo.TenancyId;
            GraphToken = authInfo.GraphToken;
            // Normalised to an empty list so later checks never see a null list from a parsed
            // token.
            SPOAuthentications = authInfo.SPOAuthentications ?? new List<SharePointAuthenticationData>();
            GraphExpiryTime = authInfo.GraphExpiryTime;
        }
    }

    /// <summary>
    /// Check if the provider is authenticated based on tokens and their expiration.
    /// </summary>
    /// <returns>True if authenticated and tokens aren't expired, otherwise false.</returns>
    public bool IsAuthenticated()
    {
        if (string.IsNullOrEmpty(GraphToken))
        {
            return false;
        }

        // Any SharePoint entry without a token makes the whole state unauthenticated, even when
        // the Graph token is valid.
        if (SPOAuthentications?.Any(x => x.SPOToken == null) == true)
        {
            return false;
        }

        // Compares in UTC; an expiry equal to the current instant still counts as valid.
        if (DateTime.UtcNow > GraphExpiryTime)
        {
            return false;
        }

        // A single expired SharePoint token fails the check. An empty list passes.
        if (SPOAuthentications?.Any(x => DateTime.UtcNow > x.SPOExpiryTime) == true)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Check if a token is still valid based on its expiry time.
    /// </summary>
    /// <param name="currentToken">The token to validate</param>
    /// <returns>True if the token is still valid, otherwise false</returns>
    public bool IsTokenValid(string currentToken)
    {
        if (string.IsNullOrEmpty(currentToken))
        {
            return false;
        }

        // Matched by suffix, so currentToken may carry a prefix such as "Bearer " ahead of the
        // stored token. The Graph token is checked first.
        DateTimeOffset? expiry =
            currentToken.EndsWith(GraphToken) ?
            GraphExpiryTime :
            SPOAuthentications?.FirstOrDefault(x => currentToken.EndsWith(x.SPOToken))?.SPOExpiryTime;

        // Unknown tokens give a null expiry and count as invalid.
        if (expiry == null || expiry < DateTime.UtcNow)
        {
            return false;
        }

        return true;
    }
}
