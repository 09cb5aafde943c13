/*
 * Organization search node whose Request() returns a binder for building the search call.
 */
#pragma warning disable CS1591

namespace BriteNex.Client.Search;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ISearchOrganizationsNode
{
    ISearchOrganizationsNodeRequestBinder Request();
}
