/*
 * Re-registers the COM server executable found directly in APPDIR, with no version subfolder. The
 * flow is: run /UnRegServer, continue only on zero or the stack-overrun code, run /RegServer, and
 * confirm by opening the CLSID's LocalServer32 key under HKEY_CLASSES_ROOT. Execute supplies the
 * real session and process runner, and ExecuteInternal takes them as parameters so fakes can be
 * injected. All failures are logged and returned as the install-failure code.
 */
using System;
using System.IO;
using CustomActions.TelmeMexFsp;
using Microsoft.Win32;

namespace CustomActions.CoAuthHandler;

public class CoAuthHandlerUpgradeHandler
{
    public static int Execute(string msiHandle)
    {
        IMsiSession? session = null;
        try
        {
            session = MsiSessionFactory.CreateSession(msiHandle);
            session.Log("Starting Custom Action: CoAuthHandler Upgrade", MsiSession.InstallMessage.INFO);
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

    public static int ExecuteInternal(IMsiSession session, IProcessExecutor executor)
    {
        try
        {
            // Trailing backslashes are removed. A null APPDIR stays null and leads to the early
            // success return below.
            string? appPath = session.GetProperty("APPDIR")?.TrimEnd('\\');
            if (string.IsNullOrWhiteSpace(appPath))
            {
                session.Log("AppPath is null or empty, exiting with code 0.", MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_SUCCESS;
            }

            session.Log("AppPath = " + appPath, MsiSession.InstallMessage.INFO);
            var handlerPath = Path.Combine(appPath, "PRIVERIO.CoAuthHandler.exe");
            // A missing executable is a failure here, whereas an absent APPDIR is treated as
            // nothing to do.
            if (!File.Exists(handlerPath))
            {
                session.Log("CoAuthHandler executable not found at path: " + handlerPath, MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
            }

            session.Log("Executing CoAuthHandler Unregister...", MsiSession.InstallMessage.INFO);
            var unRegExitCode = executor.ExecuteCommandReturnExitCode($"\"{handlerPath}\" /UnRegServer");
            var unRegRetryCode = (unchecked((int)0xC0000409)); // STATUS_STACK_BUFFER_OVERRUN

            // Only zero or the overrun code lets registration run. The two type-library codes
            // accepted by the install action are treated as failures here.
            bool unRegSuccess = unRegExitCode == 0 || unRegExitCode == unRegRetryCode;
            if (unRegSuccess)
            {
                session.Log("CoAuthHandler unregistered successfully or was already unregistered.", MsiSession.InstallMessage.INFO);
                session.Log("Executing CoAuthHandler Registration...", MsiSession.InstallMessage.INFO);
                // A non-zero exit code fails straight away without checking the registry.
                var regExitCode = executor.ExecuteCommandReturnExitCode($"\"{handlerPath}\" /RegServer");
                if (regExitCode == 0)
                {
                    session.Log("CoAuthHandler registered successfully.", MsiSession.InstallMessage.INFO);
                    // Verify CLSID registration
                    using var key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\\{1fd0f480-ccf3-4596-b2de-e536e683241e}\\LocalServer32");
                    // A zero exit code is confirmed by opening the key. The using declaration
                    // disposes the key when the method returns, on either branch.
                    if (key != null)
                    {
                        session.Log("CoAuthHandler CLSID registration confirmed.", MsiSession.InstallMessage.INFO);
                        return (int)MsiSession.ExitCodes.ERROR_SUCCESS;
                    }
                    else
                    {
                        session.Log("CoAuthHandler registration failed: CLSID key not found.", MsiSession.InstallMessage.INFO);
                        return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
                    }
                }
                else
                {
                    session.Log($"CoAuthHandler registration failed with exit code: {regExitCode}", MsiSession.InstallMessage.INFO);
                    return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
                }
            }
            else
            {
                session.Log($"CoAuthHandler unregistration failed with exit code: {unRegExitCode}", MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged by message only and returned as the failure code.
            session.Log("Exception during CoAuthHandler upgrade: " + ex.Message, MsiSession.InstallMessage.INFO);
            return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
        }
    }
}
