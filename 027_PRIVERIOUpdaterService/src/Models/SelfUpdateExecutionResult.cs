/*
 * Outcome of a self-update run in one of three statuses, each built by its own factory, with a
 * bootstrap process id set only by HandoffStarted.
 */
namespace PRIVERIO.Updater.Service.Models
{
    public sealed record SelfUpdateExecutionResult(
        SelfUpdateExecutionStatus Status,
        string Code,
        string Reason,
        int? BootstrapProcessId = null)
    {
        /// <summary>
        /// Success is true only for HandoffStarted, so Skipped and Failed both read as unsuccessful
        /// and callers must check Status to tell them apart.
        /// </summary>
        public bool Success => Status == SelfUpdateExecutionStatus.HandoffStarted;

        public static SelfUpdateExecutionResult HandoffStarted(string code, string reason, int bootstrapProcessId) =>
            new(SelfUpdateExecutionStatus.HandoffStarted, code, reason, bootstrapProcessId);

        public static SelfUpdateExecutionResult Skipped(string code, string reason) =>
            new(SelfUpdateExecutionStatus.Skipped, code, reason);

        public static SelfUpdateExecutionResult Failed(string code, string reason) =>
            new(SelfUpdateExecutionStatus.Failed, code, reason);
    }
}
