namespace PRIVERIO.Updater.Service.Models
{
    /*
     * DowngradeDecision.cs
     * Value object describing whether an update requires install or downgrade.
     */
    /// <summary>
    /// Immutable downgrade/install decision.
    /// </summary>
    /// <param name="Type">Decision classification.</param>
    /// <param name="Code">Stable machine-readable reason code.</param>
    /// <param name="Reason">Human-readable explanation.</param>
    public sealed record DowngradeDecision(
        DowngradeDecisionType Type,
        string Code,
        string Reason)
    {
        /// <summary>Whether installation work is required.</summary>
        public bool RequiresInstall => Type != DowngradeDecisionType.NoInstallRequired;

        /// <summary>Whether the decision requires internal downgrade preparation.</summary>
        public bool RequiresDowngrade => Type == DowngradeDecisionType.DowngradeRequired;

        /// <summary>Creates a no-install decision.</summary>
        public static DowngradeDecision NoInstallRequired(string code, string reason) =>
            new(DowngradeDecisionType.NoInstallRequired, code, reason);

        /// <summary>Creates a standard install decision.</summary>
        public static DowngradeDecision StandardInstall(string code, string reason) =>
            new(DowngradeDecisionType.StandardInstall, code, reason);

        /// <summary>Creates a downgrade-required decision.</summary>
        public static DowngradeDecision DowngradeRequired(string code, string reason) =>
            new(DowngradeDecisionType.DowngradeRequired, code, reason);
    }
}
