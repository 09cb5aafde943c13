/*
 * Eleven kinds numbered 1 to 11 with no gaps; Provider is 1 and AppRepoObjectClass is 11, listed
 * out of order.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum GCRType
{
    ImportAttributeMapper = 4,
    InboundAttributeMapper = 9,
    AppRepoObjectClass = 11,
    Provider = 1,
    ConductorTask = 2,
    OutboundAttributeMapper = 7,
    ExportAttributeMapper = 8,
    IdxDeletion = 5,
    IdxObjectClass = 6,
    InboundFilter = 3,
    OutboundFilter = 10,
}
