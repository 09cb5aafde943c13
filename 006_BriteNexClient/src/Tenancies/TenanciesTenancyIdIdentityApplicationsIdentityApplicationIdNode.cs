namespace BriteNex.Client.Tenancies;

using global::System.CodeDom.Compiler;
using global::System.Net.Http;
using global::System.Net.Http.Headers;
using global::System.Net.Http.Json;
using global::System.Text.Json;
using global::System.Text.Json.Nodes;
using BriteNex.Client.Models;
using BriteNex.Client.Options;


[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNode(RequestNode? parent, Guid identityApplicationId, InternalBifrostClient internalClient) : base(parent, "identity-application-id", identityApplicationId)
    {
        _internalClient = internalClient;
    }


    #region Navigation Properties

    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNode Configurations
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNode(this, _internalClient);
        }
    }
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryNode Repository
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryNode(this, _internalClient);
        }
    }

    #endregion
    #region Handlers
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder(_internalClient, GetPath());
    }

    #endregion Handlers

}
