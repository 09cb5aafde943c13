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
public class TenanciesTenancyIdIdentityNode : RequestNode, ITenanciesTenancyIdIdentityNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "identity")
    {
        _internalClient = internalClient;
    }


    #region Navigation Properties

    public ITenanciesTenancyIdIdentityApplicationsNode Applications
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsNode(this, _internalClient);
        }
    }
    public ITenanciesTenancyIdIdentityClustersNode Clusters
    {
        get
        {
            return new TenanciesTenancyIdIdentityClustersNode(this, _internalClient);
        }
    }
    public ITenanciesTenancyIdIdentityRulesNode Rules
    {
        get
        {
            return new TenanciesTenancyIdIdentityRulesNode(this, _internalClient);
        }
    }
    public ITenanciesTenancyIdIdentitySchemasNode Schemas
    {
        get
        {
            return new TenanciesTenancyIdIdentitySchemasNode(this, _internalClient);
        }
    }
    public ITenanciesTenancyIdIdentitySynchronizeNode Synchronize
    {
        get
        {
            return new TenanciesTenancyIdIdentitySynchronizeNode(this, _internalClient);
        }
    }
    public ITenanciesTenancyIdIdentityVaultNode Vault
    {
        get
        {
            return new TenanciesTenancyIdIdentityVaultNode(this, _internalClient);
        }
    }

    #endregion
    #region Handlers


    #endregion Handlers

}
