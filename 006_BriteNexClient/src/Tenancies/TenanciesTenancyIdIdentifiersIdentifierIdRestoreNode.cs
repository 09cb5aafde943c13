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
public class TenanciesTenancyIdIdentifiersIdentifierIdRestoreNode : RequestNode, ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentifiersIdentifierIdRestoreNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "restore")
    {
        _internalClient = internalClient;
    }


    #region Navigation Properties


    #endregion

    #region Handlers
    public ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentifiersIdentifierIdRestoreNodeRequestBinder(_internalClient, GetPath());
    }

    #endregion Handlers

}
