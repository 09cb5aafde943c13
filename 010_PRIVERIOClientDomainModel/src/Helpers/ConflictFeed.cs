/*
 * Republishes sync conflicts as ConflictRaised events, copying each field of the gRPC conflict
 * into a new ConflictData for subscribers.
 */
using PRIVERIO.Client.DomainModel.Interfaces;
using System;

namespace PRIVERIO.Client.DomainModel.Helpers
{
    internal class ConflictFeed : IConflictFeed
    {
        public event EventHandler<ConflictData>? ConflictRaised;

        public void RaiseConflict(GrpcSyncConflict conflict)
        {
            // With no subscribers the null-conditional call skips building the ConflictData
            // entirely.
            ConflictRaised?.Invoke(this, new ConflictData()
            {
                ConflictId = conflict.ConflictId,
                EndpointId = conflict.EndpointId,
                LocalId = conflict.LocalId,
                LocalNodeType = conflict.LocalNodeType,
                RemoteId = conflict.RemoteId,
                RemoteNodeType = conflict.RemoteNodeType,
                CloudBasePath = conflict.CloudBasePath,
                CloudResolvedPath = conflict.CloudResolvedPath,
                CloudConflictingPath = conflict.CloudConflictingPath,
                SystemBasePath = conflict.SystemBasePath,
                SystemResolvedPath = conflict.SystemResolvedPath,
                SystemConflictingPath = conflict.SystemConflictingPath,
                Conflict = conflict.Conflict,
            });
        }
    }
}
