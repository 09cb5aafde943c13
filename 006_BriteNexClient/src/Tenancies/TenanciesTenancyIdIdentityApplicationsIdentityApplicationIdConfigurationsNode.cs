namespace BriteNex.Client.Tenancies;

using System;
using global::System.CodeDom.Compiler;
using global::System.Net.Http;
using global::System.Net.Http.Headers;
using global::System.Net.Http.Json;
using global::System.Text.Json;
using global::System.Text.Json.Nodes;
using BriteNex.Client.Models;
using BriteNex.Client.Options;


[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "configurations")
    {
        _internalClient = internalClient;
    }

    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNode this[Guid IdentityConfigurationId] => new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNode(this, IdentityConfigurationId, _internalClient);
    #region Navigation Properties

    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentNode Content
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentNode(this, _internalClient);
        }
    }
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNode Verify
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNode(this, _internalClient);
        }
    }

    #endregion
    #region Handlers
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder(_internalClient, GetPath());
    }

    #endregion Handlers

}
