/*
 * Entry point: it returns 3 when not on Windows; otherwise it runs ApplicationService and returns
 * its ExitStatus as the exit code.
 */
using PRIVERIO.Client.Launcher.Services;
using System;
using System.Runtime.Versioning;

namespace PRIVERIO.Launcher
{
  [SupportedOSPlatform("windows")]
  internal static class Program
  {
    [STAThread]
    private static int Main(string[] args)
    {
      if (!OperatingSystem.IsWindows())
      {
        return 3;
      }

      var applicationService = new ApplicationService();
      return (int)applicationService.Run(args);
    }
  }
}
