/*
 * Same names and numbers as SyncFlow: Import 1 through Export 4.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum IDxFlow
{
    Export = 4,
    Inbound = 2,
    Import = 1,
    Outbound = 3,
}
