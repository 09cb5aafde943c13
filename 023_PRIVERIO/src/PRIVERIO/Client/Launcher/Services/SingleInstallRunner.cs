/*
 * Launches the UI executable named by the WPFPath registry value and passes the launcher's
 * arguments through. The process is started but not awaited, so OK means only that it started. A
 * missing path or a failed start each map to their own ExitStatus.
 */
using PRIVERIO.Client.Common.Enums;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;

namespace PRIVERIO.Client.Launcher.Services
{
  public class SingleInstallRunner
  {
    private readonly ILog _log;
    private readonly IRegistryKeyHelper _registryKeyHelper;
    public SingleInstallRunner(ILog log, IRegistryKeyHelper registryKeyHelper)
    {
      _log = new LogWithContext(log, new LogContext { Category = "Launcher" });
      _registryKeyHelper = registryKeyHelper;
    }

    public ExitStatus Start(string[] args)
    {
      try
      {
        var wpfPath = _registryKeyHelper.GetStringValue("WPFPath");

        // With no path, no process is created and the launcher reports RunApplicationNotFound.
        if (string.IsNullOrEmpty(wpfPath))
        {
          _log.WriteError("Missing path to WPF");
          return ExitStatus.RunApplicationNotFound;
        }

        var process = new Process();
        // The working directory is set to the folder that holds the executable.
        process.StartInfo = new ProcessStartInfo(wpfPath)
        {
          WorkingDirectory = Directory.GetParent(wpfPath)?.FullName,
          UseShellExecute = false
        };

        // ArgumentList quotes each entry on its own, so an argument containing spaces stays one
        // argument.
        foreach (var arg in args)
        {
          process.StartInfo.ArgumentList.Add(arg);
        }


        // The logged line joins the arguments with spaces and no quoting, so it can differ from
        // the real command line.
        _log.WriteInfo("Direct launch: {0} {1}", null, "Start", wpfPath, string.Join(" ", process.StartInfo.ArgumentList));
        process.Start();
        return ExitStatus.OK;
      }
      catch (Exception ex)
      {
        _log.WriteError("PRIVERIO UI launch error: {0}", null, "Start", ex.Message);
        _log.WriteTrace("PRIVERIO UI launch error: {0}", null, "Start", ex.StackTrace?.ToString() ?? string.Empty);
        // Failures from Process.Start, such as a missing file, end up here.
        return ExitStatus.RunWPFException;
      }
    }
  }
}
