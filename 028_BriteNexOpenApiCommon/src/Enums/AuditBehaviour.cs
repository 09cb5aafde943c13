/*
 * Audit modes for AuditBehaviourAttribute, where Default (zero) is the constructor default.
 */
namespace BriteNex.OpenApi.Common.Enums
{
    public enum AuditBehaviour : byte
    {
        Default = 0x0,
        Disable = 0x1,
        Enable = 0x2,
        EnableWithFailures = 0x3
    }
}
