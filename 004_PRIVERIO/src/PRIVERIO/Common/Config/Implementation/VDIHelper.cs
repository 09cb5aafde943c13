/*
 * Fixes VDI mode at construction: true for VDIMode.Forced, or for VDIMode.Auto on Windows Server;
 * any other mode gives false.
 */
using Priverio.Common.Config.Enums;
using Priverio.Common.Config.Interfaces;
using Priverio.Common.Helpers;
using PRIVERIO.Generated.Config;

namespace Priverio.Common.Config.Implementation;

public class VDIHelper : IVDIHelper
{
    public VDIHelper(IConfig config, bool isWindowsServer)
    {
        IsVDIEnabled = config.VDIMode == VDIMode.Auto & isWindowsServer || config.VDIMode == VDIMode.Forced;
    }

    public bool IsVDIEnabled { get; private set; }
}
