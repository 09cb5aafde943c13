/*
 * Publishes conflicts as ConflictData events and offers no other way to read them.
 */
using System;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IConflictFeed
    {
        event EventHandler<ConflictData> ConflictRaised;
    }
}
