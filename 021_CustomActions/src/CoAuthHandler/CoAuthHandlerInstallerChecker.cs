/*
 * Verifies after installation that the COM server is registered by reading the default value of
 * its LocalServer32 key under HKEY_CLASSES_ROOT through IRegistryHelper. Execute creates the real
 * session and RegistryHelper and delegates to ExecuteInternal. ExecuteInternal returns success
 * only when the value is present and the failure code otherwise. Both layers turn exceptions into
 * the failure code after logging the message and the stack trace.
 */
using System;
using Microsoft.Win32;
using CustomActions.Helpers;

namespace CustomActions.CoAuthHandler;

public class CoAuthHandlerInstallerChecker
{
    private readonly IRegistryHelper _registryHelper;
    /// <summary>
    /// Uses the long hive name because RegistryHelper.GetValue maps HKEY_CLASSES_ROOT to
    /// Registry.ClassesRoot; the only short prefixes it recognises are HKCU and HKLM.
    /// </summary>
    private const string RegistryPath = @"HKEY_CLASSES_ROOT\CLSID\{1fd0f480-ccf3-4596-b2de-e536e683241e}\LocalServer32";
    private const string PropertyName = ""; // Check the default value

    public CoAuthHandlerInstallerChecker(IRegistryHelper registryHelper)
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
        try
        {
            session.Log("Starting Custom Action: CoAuthHandlerInstallerChecker", MsiSession.InstallMessage.INFO);
            session.Log("Checking registry path: " + RegistryPath, MsiSession.InstallMessage.INFO);
            // Null means the key or the value is missing. Because only null is tested, an empty
            // string value still counts as present.
            var value = registryHelper.GetValue(RegistryPath, PropertyName);
            if (value != null)
            {
                session.Log("CoAuthHandler LocalServer32 default value exists: " + value, MsiSession.InstallMessage.INFO);
                return (int)MsiSession.ExitCodes.ERROR_SUCCESS;
            }
            session.Log("CoAuthHandler LocalServer32 default value is missing — COM registration may have failed.", MsiSession.InstallMessage.INFO);
            return (int)MsiSession.ExitCodes.ERROR_INSTALL_FAILURE;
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
        finally
        {
            // Runs on every exit path, including both returns above and the catch, so the end
            // marker is always logged.
            if (session != null) session.Log("Ending Custom Action: CoAuthHandlerInstallerChecker", MsiSession.InstallMessage.INFO);
        }
    }
}
