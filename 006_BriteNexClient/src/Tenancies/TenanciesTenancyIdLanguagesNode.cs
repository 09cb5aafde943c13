using System;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Path node for tenancies/{tenancyId}/languages.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdLanguagesNode 
    : RequestNode, ITenanciesTenancyIdLanguagesNode
{
    /// <summary>
    /// Only read, in the indexer and in Request.
    /// </summary>
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdLanguagesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "languages")
    {
        _internalClient = internalClient;
    }

    /// <summary>
    /// Path node for tenancies/{tenancyId}/languages/{languageId}.
    /// </summary>
    public ITenanciesTenancyIdLanguagesLanguageIdNode this[Guid LanguageId] => new TenanciesTenancyIdLanguagesLanguageIdNode(this, LanguageId, _internalClient);
    /// <summary>
    /// Create the binder that will generate the request.
    /// </summary>
    /// <returns></returns>
    public ITenanciesTenancyIdLanguagesNodeRequestBinder Request()
    {
        // A new binder is returned for every call.
        return new TenanciesTenancyIdLanguagesNodeRequestBinder(_internalClient, this.GetPath());
    }
}
