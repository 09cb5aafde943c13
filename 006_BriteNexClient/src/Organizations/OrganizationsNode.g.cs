using System.CodeDom.Compiler;
using System;

namespace BriteNex.Client.Organizations;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class OrganizationsNode : global::BriteNex.Client.Models.RequestNode, IOrganizationsNode
{
    private InternalBifrostClient _internalClient;
    public OrganizationsNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "organizations")
    {
        _internalClient = internalClient;
    }

    public IOrganizationsOrganizationIdNode this[global::System.Guid OrganizationId]
    {
        get => new OrganizationsOrganizationIdNode(this, OrganizationId, _internalClient);
    }
    public IOrganizationsNodeRequestBinder Request()
    {
        return new OrganizationsNodeRequestBinder(_internalClient, GetPath());
    }
}
