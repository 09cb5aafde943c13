/*
 * Sign-in states; an unset value defaults to SignedIn, the first member.
 */
namespace PRIVERIO.Client.Common.Enums
{
  public enum UserSignedInState
  {
    SignedIn,
    SigningIn,
    SignedOut,
    Suspended
  }
}
