/*
 * Holds errors keyed by string id and raises events as they are raised or resolved. It offers
 * Try-style lookup, removal and a read-only dictionary of all entries.
 */
using System;
using System.Collections.Generic;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IErrorMap
    {
        event EventHandler<ErrorData> ErrorRaised;
        event EventHandler<ErrorData> ErrorResolved;

        bool TryGetError(string id, out ErrorData error);
        void RemoveError(string id);
        IReadOnlyDictionary<string, ErrorData> AllErrors();
    }
}
