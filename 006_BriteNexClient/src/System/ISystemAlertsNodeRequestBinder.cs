using System.Net.Http;

namespace BriteNex.Client.System
{
    /// <summary>
    /// Request binder interface for /system/alerts node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemAlertsNodeRequestBinder
    {
        /// <summary>
        /// Creates a GET request to /system/alerts
        /// </summary>
        /// <returns>A GET request sender</returns>
        ISystemAlertsNodeGetRequestSender Get();
    }
}
