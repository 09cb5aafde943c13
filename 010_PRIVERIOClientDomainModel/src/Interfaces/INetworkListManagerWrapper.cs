/*
 * Yields networks through GetConnectedNetworks, each wrapped as an INetworkWrapper.
 */
using System.Collections.Generic;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface INetworkListManagerWrapper
    {
        IEnumerable<INetworkWrapper> GetConnectedNetworks();
    }
}
