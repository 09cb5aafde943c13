using System.CodeDom.Compiler;

namespace BriteNex.Client.Organizations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsOrganizationIdNode : global::BriteNex.Client.Models.RequestNode, IOrganizationsOrganizationIdNode
{
    private InternalBifrostClient _internalClient;
    public OrganizationsOrganizationIdNode(global::BriteNex.Client.Models.RequestNode? parent, Guid organizationId, InternalBifrostClient internalClient) : base(parent, "organization-id", organizationId)
    {
        _internalClient = internalClient;
    }

    public IOrganizationsOrganizationIdAdminsNode Admins
    {
        get => new OrganizationsOrganizationIdAdminsNode(this, _internalClient);
    }

    public IOrganizationsOrganizationIdAlertsNode Alerts
    {
        get => new OrganizationsOrganizationIdAlertsNode(this, _internalClient);
    }

    public IOrganizationsOrganizationIdPriverioNode Priverio
    {
        get => new OrganizationsOrganizationIdPriverioNode(this, _internalClient);
    }
    public IOrganizationsOrganizationIdNodeRequestBinder Request()
    {
        return new OrganizationsOrganizationIdNodeRequestBinder(_internalClient, GetPath());
    }
}
