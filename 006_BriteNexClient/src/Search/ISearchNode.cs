/*
 * Groups the search routes; the only child offered is the Organizations search node.
 */
#pragma warning disable CS1591

namespace BriteNex.Client.Search;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ISearchNode
{
    ISearchOrganizationsNode Organizations { get; }
}
