/*
 * Path node for the "repository" segment, offering no request of its own and leading only to child
 * nodes. The indexer builds a child node keyed by an object-type string, while Clear and
 * Synchronize build fixed child nodes. Every access creates a new node with this one as parent.
 */
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies;

// ========== Request Binder: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryNode ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryNode
{
    private readonly InternalBifrostClient _client;
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "repository")
    {
        _client = internalClient;
    }

    /// <summary>
    /// No check is made here on the string; null or empty values are passed on to the child node as
    /// they are.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNode this[string ObjectType] { get { return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNode(this, ObjectType, _client); } }

    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNode Clear { get { return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNode(this, _client); } }

    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNode Synchronize { get { return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNode(this, _client); } }
}
