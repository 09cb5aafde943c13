using System.Diagnostics;

namespace PRIVERIO.Client.Common.Helpers
{
  /// <summary>
  /// Helper class for managing processes
  /// </summary>
  public class ProcessHelper
  {
    /// <summary>
    /// Returns the process with the supplied process id, or null if there is none.
    /// </summary>
    /// <param name="pid">process id to check</param>
    public static Process GetProcess( int pid )
    {
      // Linear scan over a snapshot of all processes. A process that exits after the snapshot can
      // still be returned.
      var processlist = Process.GetProcesses();

      foreach ( var theprocess in processlist )
      {
        if ( theprocess.Id == pid )
        {
          return theprocess;
        }
      }

      return null;
    }
  }
}
