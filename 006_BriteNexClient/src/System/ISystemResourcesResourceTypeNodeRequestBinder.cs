using System.Net.Http;

namespace BriteNex.Client.System
{
    /// <summary>
    /// Request binder interface for /system/resources/{resource-type} node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemResourcesResourceTypeNodeRequestBinder
    {
        /// <summary>
        /// Clause: select
        /// </summary>
        ISystemResourcesResourceTypeNodeRequestBinder Select(string select);

        /// <summary>
        /// Clause: filter
        /// </summary>
        ISystemResourcesResourceTypeNodeRequestBinder Filter(string filter);

        /// <summary>
        /// Clause: expand
        /// </summary>
        ISystemResourcesResourceTypeNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Clause: orderby
        /// </summary>
        ISystemResourcesResourceTypeNodeRequestBinder OrderBy(string orderBy);

        /// <summary>
        /// Clause: top
        /// </summary>
        ISystemResourcesResourceTypeNodeRequestBinder Top(int top);

        /// <summary>
        /// Clause: skip
        /// </summary>
        ISystemResourcesResourceTypeNodeRequestBinder Skip(int skip);

        /// <summary>
        /// Clause: count
        /// </summary>
        ISystemResourcesResourceTypeNodeRequestBinder Count(bool count);

        /// <summary>
        /// Creates a GET request to /system/resources/{resource-type}
        /// </summary>
        /// <returns>A GET request sender</returns>
        ISystemResourcesResourceTypeNodeGetRequestSender Get();
    }
}
