using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Languages;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class LanguagesLanguageIdNodeRequestBinder : ILanguagesLanguageIdNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _baseRoute;
    private string _select;
    private string _expand;


    ///<summary>
    /// Retrieve a specific language by ID.
    ///<para>
    /// Retrieves a specific language by ID.
    ///</para>
    ///</summary>
    public LanguagesLanguageIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _baseRoute = route;
    }
    /// <summary>
    /// Selects which properties to include in the response.
    /// </summary>
    public ILanguagesLanguageIdNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }



    /// <summary>
    /// Expands related entities inline within the response.
    /// </summary>
    public ILanguagesLanguageIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }
    public ILanguagesLanguageIdNodeGetRequestSender Get()
    {
        var querystring = string.Empty;

        querystring = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand }
        });
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Get, _baseRoute + querystring, "1", false, null, null, false, false, null);
        return new LanguagesLanguageIdNodeGetRequestSender(_client, requestMessage);
    }

}
