/*
 * Represents one mapping group, identified by a Guid, under an application's mapping groups.
 * Drives and Restore lead to child nodes, and each access builds a new one. Request gives a binder
 * for the group itself, where Get reads it, Patch updates it and Delete removes it. The node holds
 * only the shared client and its place in the path.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Mapping group lookup, update, delete, drives and restore.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNode : RequestNode , ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNode
    {
        /// <summary>
        /// Internal Client
        /// </summary>
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// The Guid goes to RequestNode together with the segment name "mapping-group-id". The
        /// client is kept to hand on to child nodes and the binder.
        /// </summary>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNode(RequestNode? parent, Guid mappingGroupId, InternalBifrostClient internalClient) : base(parent, "mapping-group-id", mappingGroupId)
        {
            _internalClient = internalClient;
        }
		
        
        /// <summary>
        /// TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNode
        /// </summary>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNode Drives => new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdDrivesNode(this, _internalClient);
		
        
        /// <summary>
        /// TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNode
        /// </summary>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNode Restore => new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdRestoreNode(this, _internalClient);
		

        
        /// <summary>
        /// Mapping group resource operations
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeRequestBinder Request()
        {
            // The binder receives the path as it stands for this node.
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
