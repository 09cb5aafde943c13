/*
 * Resolves a sync conflict by sending delete or move requests through the link, choosing the
 * action from the resolution type and sometimes from the conflict type. The three-argument
 * overload handles keep-both on a content clash by moving the local item to a caller-supplied
 * path, and passes every other case to the two-argument overload. Each path returns the link's
 * error code, or Success when no request is sent.
 */
using System.IO;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Link;
using PRIVERIO.Client.ViewModel.Entities;
using PRIVERIO.Client.WPF.Controllers.Functions;
using WELTERIA.PRIVERIO.Logger;
using Lanlalor.Priverio.Ui;

namespace PRIVERIO.Client.WPF.Controllers;

public class ResolveConflictsController
{
    private readonly IPriverioLink _link;
    private readonly ILog _log;

    public ResolveConflictsController(IPriverioLink link, ILog log)
    {
        _link = link;
        // Wraps the supplied log so that entries written through _log carry the UI category.
        _log = new LogWithContext(log, new LogContext() { Category = "UI" });
    }

    public bool UserConfirmationRequired(DriveErrorUI conflict, ConflictResolutionType resolutionType)
    {
        return false;
    }

    public async Task<FileSystemReply.Types.ErrorCode> ResolveConflictingItem(DriveErrorUI conflict,
                                                                               ConflictResolutionType resolutionType,
                                                                               string renamePath)
    {
        // A content clash resolved keep-both moves the local item to renamePath; every
        // other case falls through to the two-argument overload.
        return resolutionType switch
        {
            ConflictResolutionType.KeepBoth when conflict.ConflictType == SyncConflictType.ContentClash
                => await _link.OnMoveItem(GrpcRequestFunctions.GetMoveItemRequest(conflict.LocalId, renamePath)),
            _ => await ResolveConflictingItem(conflict, resolutionType)
        };
    }

    /// <summary>
    /// Resolution types with no case below send nothing and return Success; this includes KeepBoth
    /// when it arrives here for a conflict that is not a content clash.
    /// </summary>
    public async Task<FileSystemReply.Types.ErrorCode> ResolveConflictingItem(DriveErrorUI conflict, ConflictResolutionType resolutionType)
    {
        FileSystemReply.Types.ErrorCode result = FileSystemReply.Types.ErrorCode.Success;

        switch (resolutionType)
        {
            case ConflictResolutionType.KeepLocal:
                // Keeping the local copy deletes the remote item, except for UploadRemoteDeleted
                // conflicts, where no request is sent and Success is returned.
                if (conflict.ConflictType != SyncConflictType.UploadRemoteDeleted)
                    result = await _link.OnDeleteItem(GrpcRequestFunctions.GetDeleteRemoteItemRequest(conflict.EndpointId, conflict.RemoteId));
                break;

            case ConflictResolutionType.KeepRemote:
                result = await _link.OnDeleteItem(GrpcRequestFunctions.GetDeleteLocalItemRequest(conflict.LocalId));
                break;

            case ConflictResolutionType.Replace:
                // With no remote file path, the case ends at once with Success and sends no
                // requests.
                if (string.IsNullOrEmpty(conflict.RemoteFilePath))
                    break;

                result = await _link.OnDeleteItem(GrpcRequestFunctions.GetDeleteRemoteItemRequest(conflict.EndpointId, conflict.RemoteId));
                // Stops when the remote delete fails, so the local item is not moved, and returns
                // that error code.
                if (result != FileSystemReply.Types.ErrorCode.Success)
                    break;

                // The target is LocalFilePath joined with RemoteFileName. For example,
                // C:\Drive\Docs and a.txt give C:\Drive\Docs\a.txt.
                result = await _link.OnMoveItem(GrpcRequestFunctions.GetMoveItemRequest(conflict.LocalId,
                                                                                        Path.Combine(conflict.LocalFilePath,
                                                                                                     conflict.RemoteFileName)));
                break;
        };

        return result;
    }
}
