/*
 * Message types for app state changes: three carry no data, while AuthErrorMessage carries either
 * a username or an authentication state, each set by its own constructor.
 */
namespace PRIVERIO.Client.Common
{
    public class AuthErrorAppStateMessage
    {
    }

    public class SignedInAppStateMessage
    {
    }

    public class SetInvalidConfigStateMessage
    {
    }

    public class AuthErrorMessage
    {
        public AuthErrorMessage(string username)
        {
            this.Username = username;
        }

        public AuthErrorMessage(Enums.AuthenticationState authenticationStatus)
        {
            this.AuthenticationStatus = authenticationStatus;
        }

        public Enums.AuthenticationState AuthenticationStatus { get; }

        public string Username { get; set; }
    }
}
