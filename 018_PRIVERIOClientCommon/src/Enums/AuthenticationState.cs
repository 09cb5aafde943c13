/*
 * Authentication status values; the zero default is Authenticating, the first member.
 */
namespace PRIVERIO.Client.Common.Enums;

public enum AuthenticationState
{
  Authenticating,
  Unauthenticated,
  Authenticated
}
