/*
 * Changes the current user's sync-provider Handler value through IRegistryHelper, so a fake
 * registry can be passed to ExecuteInternal. Execute creates a real session and RegistryHelper and
 * delegates to ExecuteInternal. The registry is left untouched, and the action returns success, in
 * any of these cases: the key is missing, the Handler value is missing or empty, or the value
 * holds any other handler. Only a case-insensitive match against the constant GUID triggers the
 * write. Exceptions are logged with their stack trace and return the failure code.
 */
using System;
using Microsoft.Win32;
using CustomActions.Helpers;

namespace CustomActions.CoAuthHandler;

/// <summary>
/// Restores the per-user sync-provider Handler to the OneDrive value, but only when it currently
/// holds the PRIVERIO handler.
/// </summary>
public class OneDriveHandlerChangeAction
{
    private readonly IRegistryHelper _registryHelper;

    public OneDriveHandlerChangeAction(IRegistryHelper registryHelper)
    {
        _registryHelper = registryHelper ?? throw new ArgumentNullException(nameof(registryHelper));
    }

    public static int Execute(string msiHandle)
    {
        IMsiSession? session = null;
        try
        {
            session = MsiSessionFactory.CreateSession(msiHandle);
            var registryHelper = new RegistryHelper();
            return ExecuteInternal(session, registryHelper);
        }
        catch (Exception ex)
        {
            if (session != null)
            {
                session.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
            }
            if (!string.IsNullOrEmpty(ex.StackTrace) && session != null)
            {
                session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
            }
            return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
        }
    }
    public static int ExecuteInternal(IMsiSession session, IRegistryHelper registryHelper)
    {
        // This call is outside the try, so an exception thrown here escapes to Execute's catch.
        session.Log("Starting Custom Action: OneDriveHandlerChangeAction", MsiSession.InstallMessage.INFO);
        try
        {
            // The HKCU prefix maps to Registry.CurrentUser in RegistryHelper, so the change
            // applies to the user the installer process runs as.
            var registryPath = "HKCU\\Software\\SyncEngines\\Providers\\OneDrive";
            var handlerValueName = "Handler";
            var priverioCoAuthHandler = "{8c990801-bfe3-4d01-a7bc-158d9ee49f6d}";
            var oneDriveHandler = "{71DCE5D6-4B57-496B-AC21-CD5B54EB93FD}";
            if (!registryHelper.KeyExists(registryPath))
            {
                session.Log("Registry path not found: HKCU\\Software\\SyncEngines\\Providers\\OneDrive", MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_SUCCESS;
            }

            session.Log("Registry path found: HKCU\\Software\\SyncEngines\\Providers\\OneDrive", MsiSession.InstallMessage.INFO);
            var currentHandlerValue = registryHelper.GetValue(registryPath, handlerValueName);
            // GetValue converts any stored value to a string, so null covers both a missing value
            // and a key that cannot be opened.
            if (string.IsNullOrEmpty(currentHandlerValue))
            {
                session.Log("Handler value not found.", MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_SUCCESS;
            }

            session.Log("Current Handler value: " + currentHandlerValue, MsiSession.InstallMessage.INFO);
            // The comparison is case-insensitive, so a GUID stored in uppercase still matches the
            // lowercase constant.
            if (string.Equals(currentHandlerValue, priverioCoAuthHandler, StringComparison.OrdinalIgnoreCase))
            {
                session.Log("PRIVERIO CoAuth Handler detected. Changing it back to OneDrive Handler...", MsiSession.InstallMessage.INFO);
                // RegistryHelper.SetValue opens the key through CreateSubKey and writes a REG_SZ
                // value. The key's existence was checked above, so it is not created afresh here.
                registryHelper.SetValue(registryPath, handlerValueName, oneDriveHandler, RegistryValueKind.String);
                session.Log("Handler value successfully changed back to OneDrive Handler.", MsiSession.InstallMessage.INFO);
            }
            else
            {
                session.Log("PRIVERIO CoAuth Handler not detected. No changes made.", MsiSession.InstallMessage.INFO);
            }

            // The end marker is logged only on the paths that reach this point. The early returns
            // and the catch skip it.
            session.Log("Ending Custom Action: OneDriveHandlerChangeAction", MsiSession.InstallMessage.INFO);
            return (int)MsiSession.ExitCodes.ERROR_SUCCESS;
        }
        catch (Exception ex)
        {
            session.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
            if (!string.IsNullOrEmpty(ex.StackTrace))
            {
                session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
            }
            return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
        }
    }
}
