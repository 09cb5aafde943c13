using WELTERIA.PRIVERIO.Authentication;
using WELTERIA.PRIVERIO.Authentication.Interfaces;
using System;

namespace WELTERIA.PRIVERIO.Authentication.Implementations
{
    /// <summary>
    /// Values each caller must provide; required and init mean all three are set at creation and
    /// never changed afterwards.
    /// </summary>
    public class AuthConstants : IAuthConstants
    {
        /// <summary>
        /// The name of the assembly that invoked GetIdentities()
        /// </summary>
        public required String AssemblyName { get; init; }

        /// <summary>
        /// The absolute path to the WELTERIA authentication cache file.
        /// </summary>
        public required string AuthCachePath { get; init; }

        /// <summary>
        /// The minimum version of WebView2 that is required for the caller
        /// </summary>
        public required Version MinWebViewVersion { get; init; }
    }
}
