using System.CodeDom.Compiler;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;

namespace BriteNex.Client.Languages;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class LanguagesLanguageIdNode : RequestNode, ILanguagesLanguageIdNode
{
    private InternalBifrostClient _client;

    public ILanguagesLanguageIdNodeRequestBinder Request()
    {
        return new LanguagesLanguageIdNodeRequestBinder(_client, GetPath());
    }
}
