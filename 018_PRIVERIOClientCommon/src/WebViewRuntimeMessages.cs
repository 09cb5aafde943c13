/*
 * Messages for a missing WebView runtime and for one whose version, carried as text, is too low.
 */
namespace PRIVERIO.Client.Common
{
    public class WebViewRuntimeNotFound
    {
    }

    public class WebViewVersionTooLow
    {
        public WebViewVersionTooLow(string currentVersion)
        {
            this.CurrentVersion = currentVersion;
        }

        public string CurrentVersion { get; }
    }
}
