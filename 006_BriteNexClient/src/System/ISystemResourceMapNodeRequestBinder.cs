using System.Net.Http;

namespace BriteNex.Client.System
{
    /// <summary>
    /// Request binder interface for /system/resource-map node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemResourceMapNodeRequestBinder
    {
        /// <summary>
        /// Creates a GET request to /system/resource-map
        /// </summary>
        /// <returns>A GET request sender</returns>
        ISystemResourceMapNodeGetRequestSender Get();
    }
}
