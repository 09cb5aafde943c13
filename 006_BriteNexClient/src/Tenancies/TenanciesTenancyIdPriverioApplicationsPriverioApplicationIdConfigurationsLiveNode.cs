/*
 * Stands for the "live" segment of a configuration path and exposes Content, the node one step
 * below it. It has no Request method, so live content is reached only through Content. Each read
 * of Content creates a fresh child node linked to this one.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
	
    /// <summary>
    /// Live CD configuration endpoints
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveNode : RequestNode , ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveNode
    {
        /// <summary>
        /// Internal Client
        /// </summary>
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// The segment "live" is registered with the parent.
        /// </summary>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "live")
        {
            _internalClient = internalClient;
        }
        
        /// <summary>
        /// TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNode
        /// </summary>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNode Content => new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNode(this, _internalClient);
		

    }
}
