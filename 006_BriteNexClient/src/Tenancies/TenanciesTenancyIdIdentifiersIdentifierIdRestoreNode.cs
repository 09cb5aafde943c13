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
public class TenanciesTenancyIdIdentifiersIdentifierIdRestoreNode : RequestNode, ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNode
{
    private readonly InternalBifrostClient _internalClient;


    #region Navigation Properties


    #endregion

    #region Handlers
    public ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentifiersIdentifierIdRestoreNodeRequestBinder(_internalClient, GetPath());
    }

    #endregion Handlers

}
