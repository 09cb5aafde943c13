using System.Net;

namespace WELTERIA.PRIVERIO.Authentication.Models
{
    /// <summary>
    /// Used as a Serializable implementation of .NET's Web Proxy Implementation.
    /// This class is used to cache the state of a proxy after it has been previously discovered.
    /// </summary>
    public class WebProxyData
    {
        /// <summary>
        /// The address of the web proxy
        /// </summary>
        public string? Address { get; set; }

        /// <summary>
        /// The addresses to bypass via the given <see cref="Address"/>
        /// </summary>
        public string? BypassList { get; set; }

        /// <summary>
        /// If <see cref="WebProxy.BypassProxyOnLocal"/> is enabled
        /// </summary>
        public bool BypassProxyOnLocal { get; set; }

        /// <summary>
        /// If <see cref="WebProxy.UseDefaultCredentials"/> is enabled
        /// </summary>
        public bool UseDefaultCredentials { get; set; }

        /// <summary>
        /// Converts this object into it's respective .NET <see cref="WebProxy"/> Object.
        /// </summary>
        /// <returns></returns>
        public WebProxy ToWebProxy()
        {
            // Every field is optional; with no address and no bypass list the proxy is created
            // without a target address.
            WebProxy webProxy = new();

            if (!string.IsNullOrEmpty(this.Address))
            {
                // Throws UriFormatException when the saved address is not an absolute URI, so a
                // corrupt cache entry fails here.
                webProxy.Address = new Uri(this.Address);
            }

            if (!string.IsNullOrEmpty(this.BypassList))
            {
                // The saved list is joined with semicolons, for example "*.local;10.*" becomes two
                // entries; an empty segment from a trailing semicolon is kept.
                webProxy.BypassList = this.BypassList.Split(';');
            }

            webProxy.BypassProxyOnLocal = this.BypassProxyOnLocal;
            webProxy.UseDefaultCredentials = this.UseDefaultCredentials;
            return webProxy;
        }
    }
}
