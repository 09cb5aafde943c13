/*
 * Holds the relative path "/jwks" as one internal endpoint constant.
 */
namespace BriteNex.Client.Constants;

internal static class Endpoints
{
    internal const string Jwks = "/jwks";
}
