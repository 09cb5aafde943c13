/*
 * Writes the active version and the executable location to HKLM so the installed version can be
 * found at startup. Execute opens the session and calls ExecuteInternal. ExecuteInternal reads
 * ProductVersion, ProductCode and APPDIR, and requires the first and third. It then writes the
 * base product key and a subkey named after the version. The registry is accessed directly through
 * Microsoft.Win32 rather than through a helper.
 */
using System;
using Microsoft.Win32;

namespace CustomActions.AppData
{
    /// <summary>
    /// MSI Action: SetSxSRegistryKeys
    /// Persists ActiveVersion and WPFPath in HKLM for SxS startup resolution.
    /// </summary>
    public class SetSxSRegistryKeys
    {
        /// <summary>
        /// Returns 0 on success and 1 on failure. With a null session, nothing is logged.
        /// </summary>
        public static int Execute(string msiHandle)
        {
            IMsiSession session = null!;
            try
            {
                session = MsiSessionFactory.CreateSession(msiHandle);
                return ExecuteInternal(session);
            }
            catch (Exception ex)
            {
                session?.Log("SetSxSRegistryKeys unhandled: " + ex.Message, MsiSession.InstallMessage.ERROR);
                return 1;
            }
        }

        public static int ExecuteInternal(IMsiSession session)
        {
            try
            {
                session.Log("SetSxSRegistryKeys: start", MsiSession.InstallMessage.INFO);

                var productVersion = session.GetProperty("ProductVersion");
                var productCode = session.GetProperty("ProductCode");
                // The null-conditional keeps a null APPDIR from throwing, so the blank check below
                // catches it. Trailing backslashes are removed before the file name is appended.
                var appDir = session.GetProperty("APPDIR")?.TrimEnd('\\');

                // ProductCode is optional, but a blank version or folder stops the action before
                // any registry write.
                if (string.IsNullOrWhiteSpace(productVersion) || string.IsNullOrWhiteSpace(appDir))
                {
                    session.Log("SetSxSRegistryKeys: ProductVersion or APPDIR missing.", MsiSession.InstallMessage.ERROR);
                    return 1;
                }

                // For example, APPDIR "C:\App\\" becomes "C:\App\Cloud Drive Mapper.exe".
                var exePath = appDir + @"\Cloud Drive Mapper.exe";
                const string baseRegPath = @"SOFTWARE\TelmeMex\Cloud Drive Mapper";
                var versionRegPath = baseRegPath + @"\" + productVersion;

                // CreateSubKey opens the key writable, creating it if it is absent. If that needs
                // rights the process lacks, the exception goes to the catch and returns 1.
                using (var baseKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(baseRegPath, true))
                {
                    // ActiveVersion is overwritten on each run, so the last installed version
                    // wins.
                    baseKey?.SetValue("ActiveVersion", productVersion, RegistryValueKind.String);
                    // A blank product code skips the write, which leaves any ActiveProductCode
                    // from an earlier run unchanged.
                    if (!string.IsNullOrWhiteSpace(productCode))
                        baseKey?.SetValue("ActiveProductCode", productCode, RegistryValueKind.String);
                }

                // Written after the base key. If this part fails, the base values have already
                // been stored.
                using (var versionKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(versionRegPath, true))
                {
                    versionKey?.SetValue("WPFPath", exePath, RegistryValueKind.String);
                    versionKey?.SetValue("InstallerVersion", productVersion, RegistryValueKind.String);
                }

                session.Log($"SetSxSRegistryKeys: wrote ActiveVersion={productVersion}, WPFPath={exePath}", MsiSession.InstallMessage.INFO);
                return 0;
            }
            catch (Exception ex)
            {
                session?.Log("SetSxSRegistryKeys failed: " + ex.Message, MsiSession.InstallMessage.ERROR);
                return 1;
            }
        }
    }
}
