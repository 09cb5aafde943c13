namespace WELTERIA.PRIVERIO.Authentication.Models
{
    /// <summary>Type of browser automation to use</summary>
    public enum BrowserMode
    {
        /// <summary>Embedded using Web View</summary>
        Embedded,

        /// <summary>WebView2 with device single sign-on</summary>
        WebView2WithDeviceSSO,

        /// <summary>Fixed WebView2 version</summary>
        WebView2Fixed,

        /// <summary>Don't use this one</summary>
        WebView2BadVersion
    }
}
