using CustomActions.Helpers;
using System;
using System.Linq;
using Microsoft.Win32;


namespace CustomActions.RegistryCleanup
{
    /// <summary>
    /// Removes the product's registry data when the last installed version goes away. While other
    /// versions stay registered under Installs, it only repoints the shared PrimaryVersion and
    /// WelteriaFspPath values at a surviving version.
    /// </summary>
    public class RegCleanupCloudDriveMapperV3Hive
    {
        /// <summary>
        /// Custom action to clean up the registry hive for Cloud Drive Mapper V3.
        /// This function retrieves the product version from the MSI session and calls the internal cleanup logic.
        /// </summary>
        public static int CleanupRegistryHive(string msiHandle)
        {
            MsiSession session = null;
            try
            {
                // Initialize the MSI session using the provided handle.
                session = new MsiSession(msiHandle);

                // Log the start of the custom action.
                session.Log("Starting Custom Action: RegCleanup_CloudDriveMapperV3Hive", MsiSession.InstallMessage.INFO);

                // Retrieve the ProductVersion property from the MSI session and trim whitespace.
                var productVersion = session.GetProperty("ProductVersion")?.Trim();
                // Trimmed first, so " 3.16 " maps to the Installs\3.16 key. Null or whitespace is
                // rejected before any registry change is made.
                if (string.IsNullOrWhiteSpace(productVersion))
                {
                    session.Log("ProductVersion is null or empty.", MsiSession.InstallMessage.ERROR);
                    return 1; // Return error if product version is invalid.
                }

                // Initialize the registry helper for registry operations.
                IRegistryHelper registryHelper = new RegistryHelper();

                // Call the internal cleanup function with session, registry helper, and product version.
                return CleanupRegistryHiveInternal(session, registryHelper, productVersion);
            }
            catch (Exception ex)
            {
                // Log any unhandled exceptions.
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);

                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    session?.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                }

                // Covers failures before the internal cleanup runs, including the session
                // constructor; without a session nothing can be logged.
                return 1; // Return error status on exception.
            }
        }

        /// <summary>
        /// Internal function to clean up registry entries for Cloud Drive Mapper.
        /// Deletes version-specific registry keys and non-essential user/machine keys.
        /// </summary>
        public static int CleanupRegistryHiveInternal(IMsiSession session, IRegistryHelper registryHelper, string productVersion)
        {
            // Step 1 — delete the version-specific install key
            // e.g. HKLM\SOFTWARE\TelmeMex\Cloud Drive Mapper\Installs\3.16
            // This MUST succeed before we touch anything else so this version
            // is no longer seen as installed.
            // If this fails we abort cleanup entirely rather than leave a half-cleaned state.
            try
            {

                string installsBase = @"HKLM\Software\TelmeMex\Cloud Drive Mapper\Installs";
                // For example, productVersion "3.16" gives ...\Installs\3.16.
                var versionKeyPath = installsBase + "\\" + productVersion;

                // An absent key is logged and skipped, so a rerun after a partial cleanup still
                // reaches the checks below.
                if (registryHelper.KeyExists(versionKeyPath))
                {
                    // Delete if exists — safe to run multiple times
                    registryHelper.DeleteRegistryKey(versionKeyPath);
                    session.Log("Deleted versioned install key: " + versionKeyPath, MsiSession.InstallMessage.INFO);
                }
                else
                {
                    session.Log("Versioned install key not found, skipping: " + versionKeyPath, MsiSession.InstallMessage.INFO);
                }

                // Remaining versions under Installs are used to update the PrimaryVersion
                // If any versions remain under Installs after deleting the current one,
                // we skip the entire cleanup below.
                // Cleaning up HKCU and HKLM\Cloud Drive Mapper root while other versions are
                // still installed would erase shared settings (LogLevel, paths) that those
                // remaining versions still depend on to launch correctly.

                // Check if Installs folder still has other versions under it
                if (registryHelper.KeyExists(installsBase))
                {
                    var remainingVersions = registryHelper.GetSubKeyNames(installsBase);
                    // Any surviving subkey counts as an installed version, and in that case the
                    // shared HKCU and HKLM data below is left in place.
                    if (remainingVersions.Length > 0)
                    {
                    // If PrimaryVersion is = currentVersions, update it to one of the surviving versions.
                    // This ensures launchers still resolve to the correct active binary.
                    var remainingVersionsPath = registryHelper.GetRegistryValue(@"HKLM\Software\TelmeMex\Cloud Drive Mapper", "PrimaryVersion")?.ToString();

                    // Ordinal, case-sensitive match. "3.16" against "3.16.0" does not match, and
                    // then PrimaryVersion is left unchanged.
                    if (remainingVersionsPath == productVersion)
                    {
                        // Takes the first name returned by GetSubKeyNames; no sorting is applied,
                        // so this is not necessarily the highest version.
                        var newPrimaryVersion = remainingVersions[0];
                        registryHelper.SetValue(@"HKLM\Software\TelmeMex\Cloud Drive Mapper", "PrimaryVersion", newPrimaryVersion, RegistryValueKind.String);
                        session.Log($"Updated PrimaryVersion from '{productVersion}' to '{newPrimaryVersion}'", MsiSession.InstallMessage.INFO);

                        // Sync WelteriaFspPath from the surviving version's record —
                        // without this the HKLM\Software\TelmeMex\Cloud Drive Mapper root
                        // still points to the deleted version's FSP binary location.
                        var survivingInstallKey = installsBase + "\\" + newPrimaryVersion;
                        var welteriaFspPath = registryHelper.GetRegistryValue(survivingInstallKey, "WelteriaFspPath")?.ToString();
                        // A missing or blank path in the surviving record leaves the root
                        // WelteriaFspPath as it was.
                        if (!string.IsNullOrWhiteSpace(welteriaFspPath))
                        {
                            registryHelper.SetValue(@"HKLM\Software\TelmeMex\Cloud Drive Mapper", "WelteriaFspPath", welteriaFspPath, RegistryValueKind.String);
                            session.Log("Updated WelteriaFspPath from surviving version '" + newPrimaryVersion + "': " + welteriaFspPath, MsiSession.InstallMessage.INFO);
                        }
                        else
                        {
                            session.Log("Surviving version '" + newPrimaryVersion + "' has no WelteriaFspPath value — root WelteriaFspPath not updated.", MsiSession.InstallMessage.INFO);
                        }
                    }

                        // This ensures in upchange scenarios, remaining versions still work after uninstall.
                        session.Log("Other versions remain installed — skipping full registry cleanup.", MsiSession.InstallMessage.INFO);
                        session.Log("Ending Custom Action: RegCleanup_CloudDriveMapperV3Hive", MsiSession.InstallMessage.INFO);
                        // Returning here means Step 2 never runs while any version remains.
                        return 0;
                    }

                // Installs folder is now empty — current version was the last one installed.
                // Clean it up before proceeding to the full hive cleanup
                if (registryHelper.KeyExists(installsBase))
                {
                    // Reached only when Installs exists with no subkeys. If Installs is absent
                    // altogether, the code goes straight to Step 2.
                    registryHelper.DeleteRegistryKey(installsBase);
                    session.Log("Deleted empty Installs key: " + installsBase, MsiSession.InstallMessage.INFO);
                }
            }
            }
            catch (Exception ex)
            {
                session.Log("Error while cleaning versioned install key: " + ex.Message, MsiSession.InstallMessage.ERROR);
                // Returns before Step 2, so the HKCU and HKLM roots are untouched when this step
                // fails.
                return 1;
            }

            // Step 2 — existing cleanup for HKCU and HKLM hives
            var registryPaths = new[] {
                "HKCU\\Software\\TelmeMex\\Cloud Drive Mapper",
                @"HKLM\Software\TelmeMex\Cloud Drive Mapper"
            };

            // HKCU is processed before HKLM. HKCU resolves to the account running this action, and
            // a failure on the first path skips the second.
            foreach (var path in registryPaths)
            {
                try
                {
                    session.Log("Processing registry path: " + path, MsiSession.InstallMessage.INFO);
                    string logLevelValue = null;
                    bool preserveLogLevel = false;

                    // Preserve LogLevel if it's set to Debug or Trace
                    var logLevelKey = path; // LogLevel is a value of the product key (the value loop below keeps it)
                    if (registryHelper.KeyExists(logLevelKey))
                    {
                        logLevelValue = registryHelper.GetRegistryValue(logLevelKey, "LogLevel")?.ToString();
                        // Only the exact strings "Debug" and "Trace" are preserved; "debug" or any
                        // other value does not count.
                        if (logLevelValue == "Debug" || logLevelValue == "Trace")
                        {
                            preserveLogLevel = true;
                            session.Log("Will preserve LogLevel value: " + logLevelValue, MsiSession.InstallMessage.INFO);
                        }
                    }

                    // Retrieve all subkeys under the current registry path.
                    var subKeys = registryHelper.GetSubKeyNames(path);
                    foreach (var subKey in subKeys)
                    {
                        var fullSubKeyPath = path + "\\" + subKey;
                        registryHelper.DeleteRegistryKey(fullSubKeyPath);
                        session.Log("Deleted subkey: " + fullSubKeyPath, MsiSession.InstallMessage.INFO);
                    }

                    // Delete all values except 'LogLevel' if preserved.
                    foreach (var value in registryHelper.GetValueNames(path))
                    {
                        // With preserveLogLevel set, only the value named exactly "LogLevel"
                        // survives; every other value is deleted.
                        if (!preserveLogLevel || value != "LogLevel")
                        {
                            registryHelper.DeleteRegistryValue(path, value);
                            session.Log("Deleted value: " + path + "\\" + value, MsiSession.InstallMessage.INFO);
                        }
                    }

                    // Attempt deletion of the main registry key only if LogLevel isn't preserved.
                    if (!preserveLogLevel)
                    {
                        // Skipped when LogLevel is preserved, so the root key that holds the kept
                        // value remains, and so does its parent.
                        var result = registryHelper.DeleteRegistryKey(path);
                        if (result)
                        {
                            session.Log("Deleted main key: " + path, MsiSession.InstallMessage.INFO);
                        }
                        else
                        {
                            session.Log("Failed to delete main key: " + path, MsiSession.InstallMessage.INFO);
                        }

                        // Delete parent key if it's empty after child key deletion.
                        var parentPath = path.Substring(0, path.LastIndexOf('\\'));
                        session.Log("Checking parent key: " + parentPath, MsiSession.InstallMessage.INFO);
                        // Only subkeys are counted; values on the parent key do not stop its
                        // deletion.
                        if (registryHelper.GetSubKeyNames(parentPath).Length == 0)
                        {
                            var parentResult = registryHelper.DeleteRegistryKey(parentPath);
                            if (parentResult)
                            {
                                session.Log("Successfully deleted empty parent key: " + parentPath, MsiSession.InstallMessage.INFO);
                            }
                            else
                            {
                                session.Log("Failed to delete parent key: " + parentPath, MsiSession.InstallMessage.INFO);
                            }
                        }
                        else
                        {
                            session.Log("Parent key " + parentPath + " is not empty. No action taken.", MsiSession.InstallMessage.INFO);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handle exceptions during processing of each registry path.
                    session.Log("Error while cleaning registry path " + path + ": " + ex.Message, MsiSession.InstallMessage.ERROR);
                    // Returns at the first failing path, so any later path in the list is not
                    // processed.
                    return 1; // Return error on failure.
                }
            }

            // Log the end of the custom action.
            session.Log("Ending Custom Action: RegCleanup_CloudDriveMapperV3Hive", MsiSession.InstallMessage.INFO);
            return 0; // Return success.
        }
   
    }
}
