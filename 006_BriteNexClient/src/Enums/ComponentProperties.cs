/*
 * IDxFlow.Import (1) cast to this type gives Schema, since values are offset by one.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum ComponentProperties
{
    Export = 5,
    Inbound = 3,
    Schema = 1,
    Import = 2,
    Outbound = 4,
}
