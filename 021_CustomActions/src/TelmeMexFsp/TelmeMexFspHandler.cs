/*
 * Reads the installed driver's version and path from the registry and copies what it finds into
 * the CURRENT_IAMFSP_VERSION and CURRENT_IAMFSP_NAME installer properties. GetCurrentVersion opens
 * a session and hands it, with the shared static registry reader, to ExecuteGetCurrentVersion.
 * Each value is looked up in a fixed order of locations. Later locations are read only while the
 * value is still null, empty or whitespace.
 */
using System;
using Microsoft.Win32;

namespace CustomActions.TelmeMexFsp
{

    public class TelmeMexFspHandler
    {
        /// <summary>
        /// Static and settable, so one reader is shared by every call, and replacing it changes
        /// where all later calls read from.
        /// </summary>
        public static IRegistryAccessor RegistryAccessor { get; set; } = new RegistryAccessor();

        public static int GetCurrentVersion(string msiHandle)
        {
            MsiSession session = null;
            int hRecord = 0;
            try
            {
                session = new MsiSession(msiHandle);
                session.Log("Starting Custom Action: Get Current WELTERIAFsp Driver Version", MsiSession.InstallMessage.INFO);

                // The core method catches its own exceptions, so this catch handles failures
                // before delegation; if session creation fails, session is null and nothing is
                // logged.
                return ExecuteGetCurrentVersion(session, RegistryAccessor);
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                    session?.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                return 1;
            }
            finally
            {
                if (hRecord != 0)
                {
                    MsiHelper.CloseHandle(hRecord);
                }
            }
        }

        // Core logic separated for easier unit testing.
        public static int ExecuteGetCurrentVersion(IMsiSession session, IRegistryAccessor registryAccessor)
        {
            // Returns 0 whenever the lookups finish, even if nothing is found, and 1 only when an
            // exception escapes them.
            int hRecord = 0;
            try
            {
                string driverVersion = null;
                string driverPath = null;

                // 1) Check HKLM primary location
                driverVersion = registryAccessor.GetHklmValue("SOFTWARE\\TelmeMex\\Cloud Drive Mapper", "DriverVersion");
                driverPath = registryAccessor.GetHklmValue("SOFTWARE\\TelmeMex\\Cloud Drive Mapper", "WelteriaFspPath");

                session.Log($"TelmeMexFsp DriverVersion from HKLM: {driverVersion}", MsiSession.InstallMessage.INFO);
                session.Log($"TelmeMexFsp WelteriaFspPath from HKLM: {driverPath}", MsiSession.InstallMessage.INFO);

                // If driverPath not found in HKLM base key, try HKLM Installs subkey using ProductVersion
                if (string.IsNullOrWhiteSpace(driverPath))
                {
                    // Example: ProductVersion "5.2.0" makes the next read use
                    // SOFTWARE\TelmeMex\Cloud Drive Mapper\Installs\5.2.0 under HKLM.
                    string productVersion = session.GetProperty("ProductVersion");
                    if (!string.IsNullOrWhiteSpace(productVersion))
                    {
                        string installSubKey = "SOFTWARE\\TelmeMex\\Cloud Drive Mapper\\Installs\\" + productVersion;
                        driverPath = registryAccessor.GetHklmValue(installSubKey, "WelteriaFspPath");
                        session.Log("Fallback WelteriaFspPath from HKLM Installs subkey (" + installSubKey + "): " + driverPath, MsiSession.InstallMessage.INFO);
                    }
                    else
                    {
                        session.Log("ProductVersion is empty; cannot attempt Installs subkey fallback for WelteriaFspPath.", MsiSession.InstallMessage.INFO);
                    }
                }

                // 2) Fallback to HKCU if nothing found
                if (string.IsNullOrWhiteSpace(driverVersion))
                {
                    // The version falls back straight from the HKLM base key to HKCU, while the
                    // path reaches HKCU only after both HKLM locations gave nothing.
                    driverVersion = registryAccessor.GetHkcuValue("SOFTWARE\\TelmeMex\\Cloud Drive Mapper", "DriverVersion");
                    session.Log($"Fallback DriverVersion from HKCU: {driverVersion}", MsiSession.InstallMessage.INFO);
                }
                if (string.IsNullOrWhiteSpace(driverPath))
                {
                    driverPath = registryAccessor.GetHkcuValue("SOFTWARE\\TelmeMex\\Cloud Drive Mapper", "WelteriaFspPath");
                    session.Log($"Fallback WelteriaFspPath from HKCU: {driverPath}", MsiSession.InstallMessage.INFO);
                }

                // Set MSI properties accordingly.
                if (!string.IsNullOrWhiteSpace(driverVersion))
                {
                    // Written only when a value was found, so a missing value leaves the property
                    // as it was.
                    session.SetProperty("CURRENT_IAMFSP_VERSION", driverVersion);
                    session.Log($"Set MSI property CURRENT_IAMFSP_VERSION = {driverVersion}", MsiSession.InstallMessage.INFO);
                }
                if (!string.IsNullOrWhiteSpace(driverPath))
                {
                    session.SetProperty("CURRENT_IAMFSP_NAME", driverPath);
                    session.Log($"Set MSI property CURRENT_IAMFSP_NAME = {driverPath}", MsiSession.InstallMessage.INFO);
                }
                // Finding neither value is only logged and still returns 0.
                if (string.IsNullOrWhiteSpace(driverVersion) && string.IsNullOrWhiteSpace(driverPath))
                {
                    session.Log("No driver version or path found in HKLM or HKCU.", MsiSession.InstallMessage.INFO);
                }

                session.Log("Completed Custom Action: Get WELTERIAFsp Driver Current Version", MsiSession.InstallMessage.INFO);
                return 0;
            }
            catch (Exception ex)
            {
                session.Log("Unhandled exception in ExecuteGetCurrentVersion: " + ex.Message, MsiSession.InstallMessage.ERROR);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                    session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                return 1;
            }
            finally
            {
                if (hRecord != 0)
                    MsiHelper.CloseHandle(hRecord);
            }
        }
    }
}
