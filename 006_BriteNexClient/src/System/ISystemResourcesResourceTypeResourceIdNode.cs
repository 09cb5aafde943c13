namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the /system/resources/{resource-type}/{resource-id} API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemResourcesResourceTypeResourceIdNode
    {
        /// <summary>
        /// Creates a request binder for this endpoint node
        /// </summary>
        /// <returns>A request binder with methods for selecting HTTP operations</returns>
        ISystemResourcesResourceTypeResourceIdNodeRequestBinder Request();
    }
}
