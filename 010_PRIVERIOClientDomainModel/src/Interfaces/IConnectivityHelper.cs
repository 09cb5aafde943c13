/*
 * Reports connectivity changes through an event. Callers register for network-list notifications,
 * can ask for a check of current connectivity, and unregister.
 */
using PRIVERIO.Client.DomainModel.Helpers;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IConnectivityHelper
    {
        event NetworkChangeEventHandler OnConnectivityChange;

        void RegisterNetworklistManager();
        void UnRegisterforNetworklistManager();
        void CheckCurrentConnectivity();
    }
}
