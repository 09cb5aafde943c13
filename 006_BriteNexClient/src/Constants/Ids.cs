/*
 * Builds the token endpoint by appending "/connect/token" to the authority URL.
 */
namespace BriteNex.Client.Constants;

internal static class Ids
{
    internal static string ConnectTokenAddress(string authUrl) => $"{authUrl}/connect/token";
}
