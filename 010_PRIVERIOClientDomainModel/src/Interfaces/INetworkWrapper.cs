/*
 * Describes one network: its name, an internet reachability flag and a set of adapter GUIDs
 * without duplicates.
 */
using System;
using System.Collections.Generic;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface INetworkWrapper
    {
        bool IsConnectedToInternet { get; }
        string Name { get; }

        HashSet<Guid> AdapterIds { get; }
    }
}
