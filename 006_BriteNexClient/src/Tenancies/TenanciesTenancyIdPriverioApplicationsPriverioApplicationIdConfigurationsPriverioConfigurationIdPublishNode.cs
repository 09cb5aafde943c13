/*
 * Represents the "publish" segment under one configuration and is the entry point for publishing
 * it. Request gives a binder whose Post builds the POST request. The node keeps only the shared
 * client and its place in the path.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
	
    /// <summary>
    /// CD configuration publish endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNode : RequestNode , ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNode
    {
        /// <summary>
        /// Internal Client
        /// </summary>
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// The parent supplies the path up to this configuration, and "publish" is added below it.
        /// </summary>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "publish")
        {
            _internalClient = internalClient;
        }
		

        
        /// <summary>
        /// Publish CD request binder
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder Request()
        {
            // Each call makes a new binder over the current path.
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
