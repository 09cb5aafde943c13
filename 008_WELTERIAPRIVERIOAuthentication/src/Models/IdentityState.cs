namespace WELTERIA.PRIVERIO.Authentication.Models
{
    /// <summary>State the user is currently in</summary>
    public enum IdentityState
    {
        /// <summary>Don't know</summary>
        Unknown = 0,

        /// <summary>Signed in</summary>
        SignedIn = 1
    }
}
