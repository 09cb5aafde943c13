/*
 * Turns gRPC-side reports into typed events for status, sync errors and conflicts, activity,
 * errors, upload sessions and HTTP telemetry. Resolutions and resolution requests arrive as plain
 * string ids.
 */
using System;
using System.Threading.Tasks;
using PRIVERIO.Client.DomainModel.Helpers;
using static Lanlalor.Priverio.Ui.FileSystemReply.Types;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IGrpcRouter
    {
        event EventHandler<GrpcStatus> StatusReported;
        event EventHandler<GrpcSyncError> SyncErrorReported;
        event EventHandler<string> SyncErrorResolutionReported;
        event EventHandler<GrpcSyncConflict> SyncConflictReported;


        event EventHandler<GrpcActivity> ActivityReported;

        event EventHandler<GrpcError> ErrorReported;
        event EventHandler<string> ErrorResolutionReported;
        event EventHandler<string> ErrorResolutionRequested;

        event EventHandler<GrpcUploadSession> UploadSessionReported;
        event EventHandler<GrpcHttpTelemetryEvent> HttpTelemetryEventReported;

        /// <summary>
        /// Takes an error id and a file path and returns an ErrorCode, the same shape as
        /// RequestErrorMove.
        /// </summary>
        Func<string, string, Task<ErrorCode>> OnErrorMoveRequested { get; set; }
        
        void RequestErrorResolution(string id);
        Task<ErrorCode> RequestErrorMove(string id, string filePath);
        void SetErrorReportedDelegate(ErrorReportedDelegate errorReportedDelegate);

        /// <summary>
        /// Returns a Task, unlike the EventHandler events, so a handler given to
        /// SetErrorReportedDelegate can be awaited.
        /// </summary>
        public delegate Task ErrorReportedDelegate(object sender, GrpcError args);
    }
}
