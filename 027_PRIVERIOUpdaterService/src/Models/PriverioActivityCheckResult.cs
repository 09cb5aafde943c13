namespace PRIVERIO.Updater.Service.Models
{
    /*
     * PriverioActivityCheckResult.cs
     * Value object describing whether PRIVERIO appears active.
     */
    /// <summary>
    /// Immutable PRIVERIO activity check result.
    /// </summary>
    /// <param name="IsActive">Whether PRIVERIO is active and update work should wait.</param>
    /// <param name="ReasonCode">Stable machine-readable result code.</param>
    /// <param name="Reason">Human-readable result reason.</param>
    /// <param name="Matches">Process matches found during activity detection.</param>
    public sealed record PriverioActivityCheckResult(
        bool IsActive,
        string ReasonCode,
        string Reason,
        IReadOnlyList<ActiveProcessMatch> Matches)
    {
        /// <summary>Creates the no-active result.</summary>
        public static PriverioActivityCheckResult Inactive(string reasonCode, string reason) =>
            new(false, reasonCode, reason, Array.Empty<ActiveProcessMatch>());

        /// <summary>Creates an active result.</summary>
        public static PriverioActivityCheckResult Active(string reasonCode, string reason, IReadOnlyList<ActiveProcessMatch> matches) =>
            new(true, reasonCode, reason, matches);
    }
}
