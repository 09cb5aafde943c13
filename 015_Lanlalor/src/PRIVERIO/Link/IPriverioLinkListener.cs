using Lanlalor.Priverio.Ui;

namespace PRIVERIO.Link
{
    /// <summary>
    /// Receives connection changes, errors and reports from the report loop, on the loop's thread
    /// rather than the UI thread.
    /// </summary>
    public interface IPriverioLinkListener
    {
        void SetCallbacks(PriverioLinkActions actions);
        void Start();
        void Stop();
        void Connected();
        void Disconnected();

        // Error
        void OnRpcLog(string text);
        void OnRpcError(System.Exception exception);

        // Reports should NOT be read on the main
        // ui process thread because the ui might not
        // be responsive and the reads might block the
        // stream.
        void ReportSyncError(ReportsResponse.Types.ReportSyncError report);
        void ReportSyncErrorResolved(ReportsResponse.Types.ReportSyncErrorResolved report);
        void ReportSyncConflict(ReportsResponse.Types.ReportSyncConflict report);
        /// <summary>
        /// Awaited by the report loop, so a slow handler delays the reading of later reports.
        /// </summary>
        System.Threading.Tasks.Task ReportError(ReportsResponse.Types.ReportError report);
        void ReportErrorResolved(ReportsResponse.Types.ReportErrorResolved report);
        System.Threading.Tasks.Task ReportStatus(ReportsResponse.Types.ReportStatus report);
        void ReportActivity(ReportsResponse.Types.ReportActivity report);
        void ReportUploadSession(ReportsResponse.Types.ReportUploadSession report);
        void ReportHttpTelemetryEvent(ReportsResponse.Types.ReportHttpTelemetryEvent report);
    }
}
