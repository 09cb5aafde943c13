/*
 * Hierarchy is 1 and Flat is 2, despite the listing order.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum HierarchyType
{
    Flat = 2,
    Hierarchy = 1,
}
