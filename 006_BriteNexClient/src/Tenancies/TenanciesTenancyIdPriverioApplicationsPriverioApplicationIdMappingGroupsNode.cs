/*
 * Represents the mapping groups collection of one application. Indexing it with a Guid gives the
 * node for that group, and Legacy gives another child node. Request gives the binder that lists
 * groups with Get or creates one with Post. Every indexer read and every Legacy read builds a new
 * child node, so the nodes cache nothing.
 */
using System;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
	using System = global::System;
	
    /// <summary>
    /// Mapping group collection endpoints.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNode : RequestNode , ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNode
    {
        /// <summary>
        /// Internal Client
        /// </summary>
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// Adds "mapping-groups" below the parent in the path; the client is kept to pass to every
        /// child node and binder.
        /// </summary>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "mapping-groups")
        {
            _internalClient = internalClient;
        }
		
        
        /// <summary>
        /// Gets an item from the Bifrost.tenancies.priverioApplications.priverioApplicationId.mappingGroups.item collection
        /// </summary>
        /// <param name="MappingGroupId">MappingGroupId</param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNode this[System.Guid MappingGroupId] 
        {
            get
            { 
                // No lookup happens here: any Guid yields a node, and nothing is sent until a
                // sender built below it executes.
                return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNode(this, MappingGroupId, _internalClient);
            }
        }
        
        /// <summary>
        /// TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNode
        /// </summary>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNode Legacy => new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsLegacyNode(this, _internalClient);
		

        
        /// <summary>
        /// Mappings administration
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Request()
        {
            // Each call returns a separate binder, so options set on one binder do not carry into
            // another.
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
