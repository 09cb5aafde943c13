using System;
using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Languages;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class LanguagesNode : RequestNode, ILanguagesNode
{
    private InternalBifrostClient _client;
    public LanguagesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "languages")
    {
        _client = internalClient;
    }

    public ILanguagesLanguageIdNode this[Guid LanguageId]
    {
        get
        {
            return new LanguagesLanguageIdNode(this, LanguageId, _client);
        }
    }

    public ILanguagesNodeRequestBinder Request()
    {
        return new LanguagesNodeRequestBinder(_client, GetPath());
    }
}
