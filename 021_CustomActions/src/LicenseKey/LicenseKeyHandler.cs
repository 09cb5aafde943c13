using System;
using CustomActions.Helpers;

namespace CustomActions.LicenseKey
{
    /// <summary>
    /// Carries an existing licence key into the LICENSEKEY property, so an upgrade does not need
    /// the key passed again.
    /// </summary>
    public class LicenseKeyHandler
    {

        /// <summary>
        /// Retrieves the license key value from a specified registry location and sets it as an MSI property.
        /// </summary>
        /// <param name="msiHandle">A string representing the handle to the MSI session. It is used to instantiate an MsiSession object.</param>
        /// <returns>
        /// An integer representing the status of the operation. 
        /// Returns 0 if the operation is successful, or 1 if an exception occurs during execution.
        /// </returns>
        public static int GetLicenseKey(string msiHandle)
        {
            MsiSession session = null;
            try
            {
                session = new MsiSession(msiHandle);
                session.Log("Starting Custom Action: Get License Key", MsiSession.InstallMessage.INFO);
                return ExecuteGetLicenseKey(session, new RegistryHelper());
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception in GetLicenseKey: " + ex.Message, MsiSession.InstallMessage.ERROR);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    session?.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                }
                // Only exceptions outside ExecuteGetLicenseKey reach here, such as a failing
                // session constructor.
                return 1;
            }
        }

        /// <summary>
        /// Retrieves a license key from either the HKLM or HKCU Registry hive 
        /// and sets it as an MSI property, unless one was already
        /// provided on the command line. 
        /// </summary>
        public static int ExecuteGetLicenseKey(IMsiSession session, IRegistryHelper registryHelper)
        {
            try
            {
                string licenseKeyFromCli = session.GetProperty("LICENSEKEY");

                // A value already set, for example on the command line, wins, and the registry is
                // not read at all.
                if (!String.IsNullOrEmpty(licenseKeyFromCli))
                {
                    session.Log("License key is provided by command line.", MsiSession.InstallMessage.INFO);
                }
                else
                {
                    string licenseKey = null;
                    // Define registry key path where LicenseKey gets stored
                    string cloudDriveMapperRegistryKeyPath = @"SOFTWARE\TelmeMex\Cloud Drive Mapper";

                    // Try reading from HKLM
                    if (registryHelper.KeyExists($@"HKLM\{cloudDriveMapperRegistryKeyPath}"))
                    {
                        // HKLM is read first; HKCU is tried below only when this key is absent or
                        // its value is empty.
                        licenseKey = registryHelper.GetValue($@"HKLM\{cloudDriveMapperRegistryKeyPath}", "LicenseKey");
                        // Logged whenever the key exists, even if the LicenseKey value turns out
                        // to be missing or empty.
                        session.Log("License key read from HKLM.", MsiSession.InstallMessage.INFO);
                    }

                    // If not found, try HKCU
                    if (string.IsNullOrEmpty(licenseKey) && registryHelper.KeyExists($@"HKCU\{cloudDriveMapperRegistryKeyPath}"))
                    {
                        licenseKey = registryHelper.GetValue($@"HKCU\{cloudDriveMapperRegistryKeyPath}", "LicenseKey");
                        session.Log("License key read from HKCU.", MsiSession.InstallMessage.INFO);
                    }

                    if (!string.IsNullOrEmpty(licenseKey))
                    {
                        // An empty value is never written, so LICENSEKEY stays as it was.
                        session.SetProperty("LICENSEKEY", licenseKey);
                        session.Log("LICENSEKEY set.", MsiSession.InstallMessage.INFO);
                    }
                    else
                    {
                        session.Log("No license key found in HKLM or HKCU.", MsiSession.InstallMessage.INFO);
                    }
                }

                session.Log("Ending Custom Action: Get License Key", MsiSession.InstallMessage.INFO);
                // Finding no key is not an error; the action still returns 0.
                return 0;


            }
            catch (Exception ex)
            {
                session.Log("Exception in ExecuteGetLicenseKey: " + ex.Message, MsiSession.InstallMessage.ERROR);
                // A registry read failure returns 1, and LICENSEKEY keeps whatever value it had
                // before.
                return 1;
            }
        }
    }
}
