/*
 * Represents the "content" step under the live configuration node and passes its full path to a
 * new request binder, which builds the GET sender. The node keeps only the shared client and its
 * place in the path.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
	
    /// <summary>
    /// Live CD configuration content endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNode : RequestNode , ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNode
    {
        /// <summary>
        /// Internal Client
        /// </summary>
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// The parent may be null; it is handed to RequestNode together with the segment name
        /// "content".
        /// </summary>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "content")
        {
            _internalClient = internalClient;
        }
		

        
        /// <summary>
        /// Get live CD binding request binder
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeRequestBinder Request()
        {
            // Each call builds a new binder over the current path, so two calls give independent
            // binders.
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
