namespace BriteNex.Client.Tenancies;

using System.CodeDom.Compiler;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using BriteNex.Client.Models;
using BriteNex.Client.Http;
using BriteNex.Client.Options;


[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNode
{
    private readonly InternalBifrostClient _internalClient;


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
