/*
 * Holds the delegates a consumer registers for Priverio reports and for reachability changes.
 * PriverioLinkGrpc.SetCallbacks passes the object to the listener unchanged. The two Func members
 * return Task, matching the listener's ReportError and ReportStatus, which the reports loop awaits
 * before reading the next message. Every property has a public setter and may be left null.
 */
using System;
using Lanlalor.Priverio.Ui;

namespace PRIVERIO.Link
{
    public class PriverioLinkActions
    {
        public Action<ReportsResponse.Types.ReportSyncError> OnReportSyncError { get; set; }
        public Action<ReportsResponse.Types.ReportSyncErrorResolved> OnReportSyncErrorResolved { get; set; }
        public Action<ReportsResponse.Types.ReportSyncConflict> OnReportSyncConflict { get; set; }
        public Action<ReportsResponse.Types.ReportActivity> OnReportActivity { get; set; }
        public Func<ReportsResponse.Types.ReportError, System.Threading.Tasks.Task> OnReportError { get; set; }
        public Action<ReportsResponse.Types.ReportErrorResolved> OnErrorResolved { get; set; }
        public Action OnPriverioReachable { get; set; }
        public Action OnPriverioUnreachable { get; set; }
        public Func<ReportsResponse.Types.ReportStatus, System.Threading.Tasks.Task> OnPriverioStatus { get; set; }
        public Action<ReportsResponse.Types.ReportUploadSession> OnReportUploadSession { get; set; }
        public Action<ReportsResponse.Types.ReportHttpTelemetryEvent> OnReportHttpTelemetryEvent { get; set; }
    }
}
