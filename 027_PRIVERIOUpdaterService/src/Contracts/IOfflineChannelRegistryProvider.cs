/*
 * Declares the read of the selected offline channel source from the registry.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IOfflineChannelRegistryProvider
{
    OfflineChannelSourceResult GetSelectedSource();
}
