/*
 * Stored as a byte; ClientCredentials is 0, so it is the default.
 */
namespace BriteNex.Client.Enums;

public enum GrantType : byte
{
    ClientCredentials = 0,
    Msal_delegation = 1,
}
