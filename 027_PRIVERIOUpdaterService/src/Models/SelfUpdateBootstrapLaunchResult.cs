/*
 * Result of launching a bootstrap process: a status with a code and reason, plus a process id that
 * the Started factory always sets.
 */
namespace PRIVERIO.Updater.Service.Models
{
    public sealed partial record SelfUpdateBootstrapLaunchResult(
        SelfUpdateBootstrapLaunchStatus Status,
        string Code,
        string Reason,
        int? ProcessId = null)
    {
        public static SelfUpdateBootstrapLaunchResult Started(string code, string reason, int processId) =>
            new(SelfUpdateBootstrapLaunchStatus.Started, code, reason, processId);

        /// <summary>
        /// Failed leaves ProcessId at its null default, so a failed launch carries no process id.
        /// </summary>
        public static SelfUpdateBootstrapLaunchResult Failed(string code, string reason) =>
            new(SelfUpdateBootstrapLaunchStatus.Failed, code, reason);
    }
}
