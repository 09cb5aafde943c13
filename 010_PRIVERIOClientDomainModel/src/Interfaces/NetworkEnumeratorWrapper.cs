/*
 * Wraps the Windows Network List Manager COM interfaces behind small wrapper interfaces. Both
 * enumerators pull one INetwork at a time with Next(1, ...) until fetched is zero, and wrap each
 * non-null result in a NetworkWrapper. A NetworkWrapper reports whether its network has internet
 * access, the network's name, and the adapter ids of its connections.
 */
using NETWORKLIST;
using System.Collections;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public class NetworkEnumeratorWrapper : INetworkEnumeratorWrapper
    {
        private readonly IEnumNetworks _enumNetworks;

        public NetworkEnumeratorWrapper(IEnumNetworks enumNetworks)
        {
            _enumNetworks = enumNetworks;
        }

        /// <summary>
        /// Lazy iterator: Next is called only as the caller iterates, so the COM enumerator
        /// advances on demand and any exception from it surfaces in the middle of the caller's
        /// loop.
        /// </summary>
        public IEnumerable<INetworkWrapper> GetNetworks()
        {
            INetwork? network = null;
            uint fetched = 0;
            do
            {
                _enumNetworks.Next(1, ref network, ref fetched);
                if (fetched > 0 && network != null)
                    yield return new NetworkWrapper(network);
            } while (fetched > 0);
        }
    }

    public class NetworkListManagerWrapper : INetworkListManagerWrapper
    {
        private readonly INetworkListManager _networkListManager;
        public NetworkListManagerWrapper(INetworkListManager networkListManager)
        {
            _networkListManager = networkListManager;
        }

        /// <summary>
        /// Fills the list eagerly. A null manager or a null enumeration gives an empty list, and an
        /// exception while enumerating is swallowed, so the networks gathered before it are still
        /// returned.
        /// </summary>
        public IEnumerable<INetworkWrapper> GetConnectedNetworks()
        {
            var networkWrapper = new List<INetworkWrapper>();
            if (_networkListManager != null)
            {
                var networks = _networkListManager.GetNetworks(NLM_ENUM_NETWORK.NLM_ENUM_NETWORK_CONNECTED);
                if (networks != null)
                {
                    INetwork? network = null;
                    uint fetched = 0;
                    try
                    {
                        do
                        {
                            networks.Next(1, ref network, ref fetched);
                            if (fetched > 0)
                            {
                                if (network != null)
                                {
                                    networkWrapper.Add(new NetworkWrapper(network));
                                }
                            }
                        } while (fetched > 0);
                    }
                    catch
                    {
                        //ignored
                    }
                }
            }
            return networkWrapper;
        }
    }

    public class NetworkWrapper : INetworkWrapper
    {
        private readonly INetwork _network;

        public NetworkWrapper(INetwork network)
        {
            _network = network;
        }

        public bool IsConnectedToInternet => _network.IsConnectedToInternet;
        public string Name => _network.GetName();
        /// <summary>
        /// Builds a fresh set on every read, so an adapter shared by several connections appears
        /// once. Each item from GetNetworkConnections is cast to INetworkConnection.
        /// </summary>
        public HashSet<Guid> AdapterIds
        {
            get
            {
                var adapterIds = new HashSet<Guid>();
                foreach (var networkConnection in _network.GetNetworkConnections())
                {
                    adapterIds.Add(((INetworkConnection)networkConnection).GetAdapterId());
                }
                return adapterIds;
            }
        }
    }
}
