/*
 * Appends /connect/token to the given auth URL to form the token endpoint.
 */
namespace Renrolor.Huginn.Client.Constants;

internal static class Ids
{
    internal static string ConnectTokenAddress(string authUrl) => $"{authUrl}/connect/token";
}
