namespace Lanlalor.Providers.Types.Enums
{
    // Keep in sync with SignInState in cloudproviderapi.idl!

    public enum SignInState
    {
        SignInStarted = 0,
        SignInAuthenticated = 1,
        SignInUnauthenticated = 2,
        SignOut = 3
    }
}
