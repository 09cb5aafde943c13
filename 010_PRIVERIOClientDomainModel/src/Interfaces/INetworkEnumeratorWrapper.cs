/*
 * Enumerates networks and wraps each one as an INetworkWrapper.
 */
using System.Collections.Generic;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface INetworkEnumeratorWrapper
    {
        IEnumerable<INetworkWrapper> GetNetworks();
    }
}
