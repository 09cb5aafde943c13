using BriteNex.OpenApi.Common.Enums;

namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Specifies the audit behaviour to apply to a class, including options to disable or force auditing for all
    /// methods.
    /// </summary>
    /// <remarks>Apply this attribute to a class to override the default audit settings for all methods it
    /// defines. When set to disable, auditing is turned off; when set to enforce, auditing is always enabled regardless
    /// of other configuration. This is useful for scenarios where auditing requirements differ between classes or need
    /// to be explicitly controlled.</remarks>
    [AttributeUsage(AttributeTargets.Class)]
    public class AuditBehaviourAttribute(
        AuditBehaviour behaviour = AuditBehaviour.Default,
        bool auditRequestBody = true,
        bool auditResponseBody = true,
        bool auditResourceChange = true
    ) : Attribute
    {
        /// <summary>
        /// The default of Default leaves the audit setting unchanged; the three flags below each
        /// default to true, so body and change auditing stay on unless turned off.
        /// </summary>
        public readonly AuditBehaviour Behaviour = behaviour;
        public readonly bool AuditRequestBody = auditRequestBody;
        public readonly bool AuditResponseBody = auditResponseBody;
        public readonly bool AuditResourceChange = auditResourceChange;
    }
}
