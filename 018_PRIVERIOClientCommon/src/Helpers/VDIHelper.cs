/*
 * Decides once, at construction, whether VDI mode applies: Forced enables it, Auto only on Windows
 * Server, Disabled never.
 */
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Generated.Config;

namespace PRIVERIO.Client.Common.Helpers
{
  public class VDIHelper : IVDIHelper
  {
    public VDIHelper( IConfig config, bool isWindowsServer )
    {
      IsVDIEnabled = ( config.VDIMode == VDIMode.Auto && isWindowsServer ) || ( config.VDIMode == VDIMode.Forced );
    }

    public bool IsVDIEnabled { get; private set; }
  }
}
