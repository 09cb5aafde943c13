using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Languages;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class LanguagesLanguageIdNode : RequestNode, ILanguagesLanguageIdNode
{
    private InternalBifrostClient _client;
    public LanguagesLanguageIdNode(RequestNode? parent, Guid languageId, InternalBifrostClient internalClient) : base(parent, "language-id", languageId)
    {
        _client = internalClient;
    }

    public ILanguagesLanguageIdNodeRequestBinder Request()
    {
        return new LanguagesLanguageIdNodeRequestBinder(_client, GetPath());
    }
}
