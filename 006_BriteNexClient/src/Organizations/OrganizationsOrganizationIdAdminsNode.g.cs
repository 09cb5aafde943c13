using System.CodeDom.Compiler;
using System;

namespace BriteNex.Client.Organizations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdAdminsNode : global::BriteNex.Client.Models.RequestNode, IOrganizationsOrganizationIdAdminsNode
{
    private InternalBifrostClient _internalClient;
    public OrganizationsOrganizationIdAdminsNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "admins")
    {
        _internalClient = internalClient;
    }

    public IOrganizationsOrganizationIdAdminsCloudVaultIdNode this[global::System.Guid CloudVaultId]
    {
        get => new OrganizationsOrganizationIdAdminsCloudVaultIdNode(this, CloudVaultId, _internalClient);
    }
    public IOrganizationsOrganizationIdAdminsNodeRequestBinder Request()
    {
        return new OrganizationsOrganizationIdAdminsNodeRequestBinder(_internalClient, GetPath());
    }
}
