/*
 * Turns incoming report messages into client-side events: each Forward method takes one report
 * type, copies its fields into a client model and raises the matching event, doing nothing when no
 * one subscribes. Flow in the other direction goes through RequestErrorResolution, which raises
 * ErrorResolutionRequested, and RequestErrorMove, which calls the OnErrorMoveRequested function.
 * ForwardError is the only async forwarder: after its event it also awaits a single delegate set
 * through SetErrorReportedDelegate, so callers can wait for that handling to finish.
 */
using Lanlalor.Priverio.Ui;

using PRIVERIO.Client.DomainModel.Interfaces;

using ReportStatus = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus;

using ReportError = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportError;
using ReportActivity = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportActivity;
using ReportSyncError = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncError;
using ReportSyncConflict = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncConflict;
using ReportErrorResolved = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportErrorResolved;
using ReportSyncErrorResolved = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportSyncErrorResolved;
using ReportUploadSession = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportUploadSession;
using ReportHttpTelemetryEvent = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportHttpTelemetryEvent;

namespace PRIVERIO.Client.DomainModel.Helpers;

internal class GrpcRouter : IGrpcRouter
{
    public event EventHandler<GrpcStatus> StatusReported;

    public event EventHandler<GrpcSyncError> SyncErrorReported;
    public event EventHandler<string> SyncErrorResolutionReported;
    public event EventHandler<GrpcSyncConflict> SyncConflictReported;

    public event EventHandler<GrpcActivity> ActivityReported;

    public event EventHandler<GrpcError> ErrorReported;
    public event EventHandler<string> ErrorResolutionReported;

    public event EventHandler<string> ErrorResolutionRequested;

    public event EventHandler<GrpcUploadSession> UploadSessionReported;

    public event EventHandler<GrpcHttpTelemetryEvent> HttpTelemetryEventReported;

    /// <summary>
    /// Handler behind RequestErrorMove, given an error id and a file path and returning the file
    /// system reply code; it must be set before any move is requested.
    /// </summary>
    public Func<string, string, Task<FileSystemReply.Types.ErrorCode>> OnErrorMoveRequested { get; set;}

    /// <summary>
    /// Holds at most one delegate; null means ForwardError skips its awaited step.
    /// </summary>
    private IGrpcRouter.ErrorReportedDelegate _errorReportedDelegate = null;

    public void ForwardStatus(ReportStatus status)
    {
        // The GrpcStatus constructor builds the dictionaries, so a status with duplicate drive or
        // endpoint ids throws here before any subscriber runs.
        StatusReported?.Invoke(this, new GrpcStatus(status));
    }

    public void ForwardSyncError(ReportSyncError error)
    {
        // Enum fields here and in the other forwarders are cast by numeric value, so each client
        // enum must keep the same numbers as its wire counterpart; a number with no matching
        // member passes through as an unnamed enum value.
        SyncErrorReported?.Invoke(this, new GrpcSyncError
        {
            ErrorId = error.ErrorId,
            EndpointId = error.EndpointId,
            LocalId = error.LocalId,
            RemoteId = error.RemoteId,
            CloudPath = error.CloudPath,
            SystemPath = error.SystemPath,
            NodeType = (Common.Enums.NodeType)error.NodeType,
            Error = (Common.Enums.SyncErrorType)error.Error,
        });
    }

    public void ForwardSyncErrorResolution(ReportSyncErrorResolved resolution)
    {
        // Only the error id travels with this event, so it is the sole link to the earlier
        // GrpcSyncError that carried the same ErrorId.
        SyncErrorResolutionReported?.Invoke(this, resolution.ErrorId);
    }

    public void ForwardSyncConflict(ReportSyncConflict conflict)
    {
        SyncConflictReported?.Invoke(this, new GrpcSyncConflict
        {
            ConflictId = conflict.ConflictId,
            EndpointId = conflict.EndpointId,
            LocalId = conflict.LocalId,
            LocalNodeType = (Common.Enums.NodeType)conflict.LocalNodeType,
            RemoteId = conflict.RemoteId,
            RemoteNodeType = (Common.Enums.NodeType)conflict.RemoteNodeType,
            CloudBasePath = conflict.CloudBasePath,
            CloudResolvedPath = conflict.CloudResolvedPath,
            CloudConflictingPath = conflict.CloudConflictingPath,
            SystemBasePath = conflict.SystemBasePath,
            SystemResolvedPath = conflict.SystemResolvedPath,
            SystemConflictingPath = conflict.SystemConflictingPath,
            Conflict = (Common.Enums.SyncConflictType)conflict.Conflict,
        });
    }

    public void ForwardActivity(ReportActivity activity)
    {
        ActivityReported?.Invoke(this, new GrpcActivity
        {
            ActivityId = activity.ActivityId,
            Activity = (Common.Enums.ActivityType)activity.Type,
            State = (Common.Enums.ActivityState)activity.State,
            EndpointId = activity.EndpointId,
            LocalId = activity.LocalId,
            RemoteId = activity.RemoteId,
            NodeType = (Common.Enums.NodeType)activity.NodeType,
            CloudPath = activity.CloudPath,
            SystemPath = activity.SystemPath,
            BytesTotal = activity.BytesTotal,
            BytesTransferred = activity.BytesTransferred,
        });
    }

    public async Task ForwardError(ReportError error)
    {
        GrpcError grpcError = new GrpcError
        {
            OriginType = (Common.Enums.OriginType)error.Origin,
            GrpcErrorType = (Common.Enums.GrpcErrorType)error.Error,
            OriginId = error.OriginId,
            ErrorId = error.ErrorId,
            Context = error.Context,
        };

        // Subscribers run synchronously first; the delegate below starts only after every handler
        // has returned, and an exception from a handler keeps it from running at all.
        ErrorReported?.Invoke(this, grpcError);
        
        if(_errorReportedDelegate != null)
        {
            // Awaiting here makes the Task returned by ForwardError complete only when the
            // delegate's work is done, and carries any exception from it to the caller.
            Task task = _errorReportedDelegate(this, grpcError);
            await task;
        }
    }

    public void ForwardErrorResolution(ReportErrorResolved resolution)
    {
        ErrorResolutionReported?.Invoke(this, resolution.ErrorId);
    }

    public void ForwardUploadSession(ReportUploadSession uploadSession)
    {
        UploadSessionReported?.Invoke(this, new GrpcUploadSession {
            UploadSessionId = uploadSession.UploadSessionId,
            State = (Common.Enums.UploadSessionState)uploadSession.State,
            CurrentPendingBytes = uploadSession.CurrentPendingBytes,
            CumulativeActiveBytes = uploadSession.CumulativeActiveBytes,
            CumulativeSkippedBytes = uploadSession.CumulativeSkippedBytes,
            CumulativeErrorBytes = uploadSession.CumulativeErrorBytes,
            CumulativeUploadedBytes = uploadSession.CumulativeUploadedBytes,
            TotalPendingNodes = uploadSession.TotalPendingNodes,
            TotalActiveNodes = uploadSession.TotalActiveNodes,
            TotalSkippedNodes = uploadSession.TotalSkippedNodes,
            TotalErrorNodes = uploadSession.TotalErrorNodes,
            TotalUploadedNodes = uploadSession.TotalUploadedNodes,
            CumulativeUploadTimeMilliseconds = uploadSession.CumulativeUploadTimeMilliseconds,
        });
    }

    public void ForwardHttpTelemetryEvent(ReportHttpTelemetryEvent httpTelemetryEvent)
    {
        HttpTelemetryEventReported?.Invoke(this, new GrpcHttpTelemetryEvent
        {
            Method = httpTelemetryEvent.Method,
            RequestType = httpTelemetryEvent.RequestType,
            ResponseCode = httpTelemetryEvent.ResponseCode,
            ProviderId = httpTelemetryEvent.ProviderId,
            ProviderTenancyId = httpTelemetryEvent.ProviderTenancyId,
            RetryAttempt = httpTelemetryEvent.RetryAttempt,
            RetryAfterInSeconds = httpTelemetryEvent.RetryAfterInSeconds,
            Metadata = httpTelemetryEvent.Metadata,
            EndpointType = httpTelemetryEvent.EndpointType,
            CategoryResourceId = httpTelemetryEvent.CategoryResourceId,
            BackendService = httpTelemetryEvent.BackendService,
            RequestCategory = (Common.Enums.HttpTelemetryCategory)httpTelemetryEvent.RequestCategory,
        });
    }

    public void RequestErrorResolution(string id)
    {
        // Goes the other way from the forwarders: subscribers are told an error id should be
        // resolved, and nothing is returned to show whether any of them handled it.
        ErrorResolutionRequested?.Invoke(this, id);
    }

    public async Task<FileSystemReply.Types.ErrorCode> RequestErrorMove(string id, string filePath)
    {
        // Passes straight through to OnErrorMoveRequested, which is invoked without a null check,
        // so it has to be assigned before this runs.
        return await OnErrorMoveRequested(id, filePath);
    }

    /// <summary>
    /// Replaces any earlier delegate rather than adding to it; passing null turns the awaited step
    /// in ForwardError off.
    /// </summary>
    public void SetErrorReportedDelegate(IGrpcRouter.ErrorReportedDelegate errorReportedDelegate) { _errorReportedDelegate = errorReportedDelegate; }
}
