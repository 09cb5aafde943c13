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
public class TenanciesTenancyIdIdentityApplicationsNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityApplicationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "applications")
    {
        _internalClient = internalClient;
    }

    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNode this[Guid IdentityApplicationId] => new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNode(this, IdentityApplicationId, _internalClient);
    #region Navigation Properties


    #endregion

    #region Handlers
    public ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityApplicationsNodeRequestBinder(_internalClient, GetPath());
    }

    #endregion Handlers

}
