using BriteNex.Client.Models.Requests;

namespace BriteNex.Client.Entities;

/// <summary>
/// Request binder for the /Entities/{EntityId}/Admins/{CloudVaultId} endpoint.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAdminsCloudVaultIdNodeRequestBinder
{
    /// <summary>
    /// Creates a PATCH request.
    /// </summary>
    /// <param name="body">The request body.</param>
    /// <returns>The request sender.</returns>
    IEntitiesEntityIdAdminsCloudVaultIdNodePatchRequestSender Patch(EntityAdminsPatchRequest body);
}
