// Stand-in for the NuGet package Microsoft.Identity.Client.Desktop (not served here): its extension
// method PublicClientApplicationBuilder.WithWindowsEmbeddedBrowserSupport(), which plugs MSAL's own
// WinForms/WebView2 embedded browser into the client for interactive sign-in without the broker.
// Without that package MSAL signs in through the system browser on the client's http://localhost
// redirect URI, so the stand-in leaves the builder as it is. Compiled into 008 through a Compile
// Include in WELTERIA.PRIVERIO.Authentication.csproj.
namespace Microsoft.Identity.Client.Desktop
{
    public static class DesktopExtensions
    {
        public static PublicClientApplicationBuilder WithWindowsEmbeddedBrowserSupport(this PublicClientApplicationBuilder builder)
        {
            return builder;
        }
    }
}
