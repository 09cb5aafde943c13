/*
 * Keeps the current errors by id and reports each change through events: either RaiseError
 * overload turns its input into ErrorData, stores it and fires ErrorRaised, while RemoveError
 * drops an entry and fires ErrorResolved.
 */
using System.Collections.Concurrent;

using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Interfaces;

namespace PRIVERIO.Client.DomainModel.Helpers;

internal class ErrorMap : IErrorMap
{
    /// <summary>
    /// Keyed by error id; the first ErrorData stored for an id stays until RemoveError takes it
    /// out.
    /// </summary>
    private Dictionary<string, ErrorData> _errorMap = new Dictionary<string, ErrorData>();

    public event EventHandler<ErrorData> ErrorRaised;
    public event EventHandler<ErrorData> ErrorResolved;

    public void RaiseError(string id, GrpcError error)
    {
        ErrorData errorData = new ErrorData
        {
            Id = id,
            ExternalError = error.GrpcErrorType,
            Origin = error.OriginId,
            Context = error.Context,
            LocalId = error.LocalId,
            NodeType = error.NodeType,
            SyncErrorType = error.SynErrorType,
            RemoteId = error.RemoteId,
            LocalPath = error.LocalPath,
            RemotePath = error.RemotePath,
        };

        // With a duplicate id TryAdd keeps the existing entry, yet ErrorRaised below still fires
        // with the new data.
        _errorMap.TryAdd(id, errorData);
        ErrorRaised?.Invoke(this, errorData);
    }
    
    public void RaiseError(string id, InternalErrorType error, string context = "")
    {
        ErrorData errorData = new ErrorData
        {
            Id = id,
            InternalError = error,
            Origin = "Internal",
            Context = context
        };

        _errorMap.TryAdd(id, errorData);
        ErrorRaised?.Invoke(this, errorData);
    }

    public void RemoveError(string id)
    {
        ErrorData error;
        // Only an id that is present leads to removal and ErrorResolved, so removing an unknown id
        // does nothing.
        if (TryGetError(id, out error))
        {
            _errorMap.Remove(id);
            ErrorResolved?.Invoke(this, error);
        }
    }

    public bool TryGetError(string id, out ErrorData error)
    {
        return _errorMap.TryGetValue(id, out error);
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so callers see later raises and removals.
    /// </summary>
    public IReadOnlyDictionary<string, ErrorData> AllErrors()
    {
        return _errorMap;
    }
}
