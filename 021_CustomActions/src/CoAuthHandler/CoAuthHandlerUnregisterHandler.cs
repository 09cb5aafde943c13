/*
 * Unregisters the COM server executable during uninstallation. ExecuteInternal reads APPDIR and
 * ProductVersion from the session and skips all work when the CLSID's LocalServer32 key is already
 * gone. Otherwise it locates the executable in the version-named subfolder and runs it with
 * /UnRegServer. Only a zero exit code or the stack-overrun code counts as success. Execute wraps
 * this with a real session and process runner and turns any exception into the failure code.
 */
using System;
using System.IO;
using CustomActions.TelmeMexFsp;
using Microsoft.Win32;

namespace CustomActions.CoAuthHandler;

public class CoAuthHandlerUnregisterHandler
{
    public static int Execute(string msiHandle)
    {
        IMsiSession? session = null;
        try
        {
            session = MsiSessionFactory.CreateSession(msiHandle);
            session.Log("Starting Custom Action: CoAuthHandler Unregister", MsiSession.InstallMessage.INFO);
            var executor = new ProcessExecutor();
            return ExecuteInternal(session, executor);
        }
        catch (Exception ex)
        {
            if (session != null)
            {
                session.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.INFO);
            }
            if (!string.IsNullOrEmpty(ex.StackTrace) && session != null)
            {
                session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
            }
            return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
        }
    }

    /// <summary>
    /// Uninstall-side removal. The executable is looked for in APPDIR\ProductVersion: APPDIR
    /// "C:\App\" and version "1.2" give "C:\App\1.2\PRIVERIO.CoAuthHandler.exe".
    /// </summary>
    public static int ExecuteInternal(IMsiSession session, IProcessExecutor executor)
    {
        try
        {
            // Trailing backslashes are trimmed before the paths are combined. A null property
            // stays null through the conditional access and is caught by the check below.
            string? appPath = session.GetProperty("APPDIR")?.TrimEnd('\\');

            // An absent or blank APPDIR ends the action with success. A blank ProductVersion,
            // checked next, ends it with failure instead.
            if (string.IsNullOrWhiteSpace(appPath))
            {
                session.Log("AppPath is null or empty, exiting with code 0.", MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_SUCCESS;
            }

            string? productVersion = session.GetProperty("ProductVersion")?.Trim();
            if (string.IsNullOrWhiteSpace(productVersion))
            {
                session.Log("ProductVersion is null or empty.", MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
            }
            var versionedAppPath = Path.Combine(appPath, productVersion);
            session.Log("AppPath = " + appPath, MsiSession.InstallMessage.INFO);
            session.Log("ProductVersion = " + productVersion, MsiSession.InstallMessage.INFO);
            session.Log("VersionedAppPath = " + versionedAppPath, MsiSession.InstallMessage.INFO);
            // The key is opened only to test whether it is present, and it is closed straight
            // away. When the key is missing, the executable is never looked for, so an
            // already-deleted file cannot fail this step.
            using (var clsidTestKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\\{1fd0f480-ccf3-4596-b2de-e536e683241e}\\LocalServer32"))
            {
                if (clsidTestKey == null)
                {
                    session.Log("CoAuthHandler CLSID is already removed. Skipping unregistration.", MsiSession.InstallMessage.INFO);
                    return (int)MsiSession.ExitCodes.ERROR_SUCCESS;
                }
            }

            var handlerPath = Path.Combine(versionedAppPath, "PRIVERIO.CoAuthHandler.exe");
            if (!File.Exists(handlerPath))
            {
                session.Log("CoAuthHandler executable not found at path: " + handlerPath, MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
            }

            session.Log("Executing CoAuthHandler Unregister...", MsiSession.InstallMessage.INFO);
            var unRegExitCode = executor.ExecuteCommandReturnExitCode($"\"{handlerPath}\" /UnRegServer");
            var unRegRetryCode = (unchecked((int)0xC0000409)); // STATUS_STACK_BUFFER_OVERRUN

            // The type-library codes tolerated by the install action are not accepted here. Any
            // code other than zero or the overrun value returns the failure code.
            bool unRegSuccess = unRegExitCode == 0 || unRegExitCode == unRegRetryCode;
            if (unRegSuccess)
            {
                session.Log("CoAuthHandler unregistered successfully or was already unregistered.", MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_SUCCESS;
            }
            session.Log($"CoAuthHandler unregistration failed with exit code: {unRegExitCode}", MsiSession.InstallMessage.INFO);
            return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
        }
        catch (Exception ex)
        {
            // Exceptions are logged by message only and turned into the failure code.
            session.Log("Exception during CoAuthHandler unregistration: " + ex.Message, MsiSession.InstallMessage.INFO);
            return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
        }
    }
}
