/*
 * Reports failure every time it runs: a successful pass writes one error-level entry saying the
 * product is already installed and maintenance mode is unsupported, then returns 1. The catch is
 * reached only if creating the session or logging throws, and it writes to the log only when a
 * session exists.
 */
using System;

namespace CustomActions.MsiMaintenanceMode
{
    public class DetectMsiMaintenanceMode
    {
        public static int Execute(string msiHandle)
        {
            IMsiSession session = null;
            try
            {
                session = new MsiSession(msiHandle);
                session.Log("Cloud Drive Mapper is already installed and does not support MSI maintenance mode. Please contact your system administrator and ask why this installation has been run again when Cloud Drive Mapper has already been installed successfully.", MsiSession.InstallMessage.ERROR);
                // Returns 1 even though nothing failed, so the normal path and the catch give the
                // caller the same status.
                return 1;
            }
            catch (Exception ex)
            {
                // Log any unhandled exceptions that occur during execution
                if (session is not null)
                {
                    session.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                }

                if (!string.IsNullOrEmpty(ex.StackTrace) && session is not null)
                {
                    session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                }
                // Return error status if an exception occurs
                return 1;
            }
        }
   
    }
}
