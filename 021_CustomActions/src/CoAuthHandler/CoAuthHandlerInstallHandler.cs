/*
 * Registers the COM server executable during installation. Execute builds a real session and
 * process runner, while ExecuteInternal takes both as parameters so fakes can be passed in.
 * ExecuteInternal parses the deferred CustomActionData string into key/value pairs and takes the
 * install folder from CURRENT_INSTALL_PATH. It then runs the executable with /UnRegServer followed
 * by /RegServer. Registration runs only when the unregister step returns zero or one of the
 * tolerated codes, and the result is confirmed by opening the LocalServer32 key under the CLSID in
 * HKEY_CLASSES_ROOT. Every failure path logs a message and returns the install-failure code
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using CustomActions.TelmeMexFsp;

namespace CustomActions.CoAuthHandler;

public class CoAuthHandlerInstallHandler
{
    /// <summary>
    /// Takes the raw installer handle. Any exception from creating the session or from the work
    /// itself becomes the failure code, and it is logged only when a session was obtained.
    /// </summary>
    public static int Execute(string msiHandle)
    {
        IMsiSession? session = null;
        try
        {
            session = MsiSessionFactory.CreateSession(msiHandle);
            session.Log("Starting Custom Action: CoAuthHandler install", MsiSession.InstallMessage.INFO);
            var executor = new ProcessExecutor();
            return ExecuteInternal(session, executor);
        }
        catch (System.Exception ex)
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
            var customActionData = session.GetProperty("CustomActionData");
            session.Log("CustomActionData received: " + customActionData, MsiSession.InstallMessage.INFO);
            // Splits "A=1;B=x=y" into A→"1" and B→"x=y". The limit of 2 keeps any later '=' inside
            // the value, empty segments are dropped, and segments without '=' are skipped. Null
            // data gives an empty dictionary. A key that appears twice makes ToDictionary throw,
            // and the catch below turns that into the failure code.
            var parsedParams = (customActionData ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(part => part.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());

            // Only the text before the first '|' is used, and trailing backslashes are removed, so
            // "C:\App\|C:\Old\" yields "C:\App".
            string? cachePath = parsedParams.ContainsKey("CURRENT_INSTALL_PATH")
                ? parsedParams["CURRENT_INSTALL_PATH"].Split('|')[0].TrimEnd('\\')
                : null;

            // A missing or blank path ends the action with success rather than failure, and
            // nothing is executed.
            if (string.IsNullOrWhiteSpace(cachePath))
            {
                session.Log("CURRENT_INSTALL_PATH is missing or empty, exiting with code 0.", MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_SUCCESS;
            }
            session.Log("InstallPath = " + cachePath, MsiSession.InstallMessage.INFO);
            var handlerPath = Path.Combine(cachePath!, "PRIVERIO.CoAuthHandler.exe");
            if (!File.Exists(handlerPath))
            {
                session.Log("CoAuthHandler executable not found at path: " + handlerPath, MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
            }

            session.Log("Executing CoAuthHandler Unregister...", MsiSession.InstallMessage.INFO);
            // The path is quoted so that a folder containing spaces stays a single argument.
            var unRegExitCode = executor.ExecuteCommandReturnExitCode($"\"{handlerPath}\" /UnRegServer");
            var unRegRetryCode = (unchecked((int)0xC0000409)); // STATUS_STACK_BUFFER_OVERRUN
            var unRegCantLoadLibraryCode = unchecked((int)0x80029C4A); // TYPE_E_CANTLOADLIBRARY
            var unRegRegistryAccessCode = unchecked((int)0x8002801C); // TYPE_E_REGISTRYACCESS

            // Zero or any of the three codes above lets the flow continue to registration. Any
            // other code stops here with the failure code, and /RegServer is never run.
            bool unRegSuccess = unRegExitCode == 0 || unRegExitCode == unRegRetryCode || unRegExitCode == unRegCantLoadLibraryCode || unRegExitCode == unRegRegistryAccessCode;
            if (unRegSuccess)
            {
                session.Log("CoAuthHandler unregistered successfully or was already unregistered.", MsiSession.InstallMessage.INFO);
                session.Log("Executing CoAuthHandler Registration...", MsiSession.InstallMessage.INFO);
                var regExitCode = executor.ExecuteCommandReturnExitCode($"\"{handlerPath}\" /RegServer");
                if (regExitCode == 0)
                {
                    session.Log("CoAuthHandler registered successfully.", MsiSession.InstallMessage.INFO);
                    // Verify CLSID registration
                    using var key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\\{1fd0f480-ccf3-4596-b2de-e536e683241e}\\LocalServer32");
                    // A zero exit code from /RegServer is not enough on its own; the key must also
                    // be openable. The using declaration closes the key when the method returns on
                    // either branch.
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
        catch (System.Exception ex)
        {
            // Exceptions, such as a duplicate key in CustomActionData or a registry access error,
            // are logged by message only, without the stack trace.
            session.Log("Exception during CoAuthHandler install: " + ex.Message, MsiSession.InstallMessage.INFO);
            return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
        }
    }
}
