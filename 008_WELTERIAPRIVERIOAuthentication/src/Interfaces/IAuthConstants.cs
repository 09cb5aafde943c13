namespace WELTERIA.PRIVERIO.Authentication.Interfaces
{
    /// <summary>
    /// Values the caller supplies to the authentication classes.
    /// </summary>
    public interface IAuthConstants
    {
        /// <summary>
        /// The name of the calling assembly; names the sign-in window's browser data folder
        /// </summary>
        string AssemblyName { get; }

        /// <summary>
        /// The folder holding the MSAL token cache
        /// </summary>
        string AuthCachePath { get; }

        /// <summary>
        /// The minimum version of WebView2 that is required for the caller
        /// </summary>
        Version MinWebViewVersion { get; }
    }
}
