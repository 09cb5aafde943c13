using System.CodeDom.Compiler;
using System.Text.Json;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies;

#region Node

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoId node in the API hierarchy.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdNode
{
    private InternalBifrostClient bifrostRequestBuilder;
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdNode(RequestNode? parent, Guid appRepoId, InternalBifrostClient internalClient) : base(parent, "app-repo-id", appRepoId)
    {
        bifrostRequestBuilder = internalClient;
    }

    /// <summary>
    /// Gets the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjects node.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNode CloudVaultObjects
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNode(this, bifrostRequestBuilder);
        }
    }
}

#endregion
