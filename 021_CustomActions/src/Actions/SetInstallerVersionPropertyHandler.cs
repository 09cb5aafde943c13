/*
 * Works out the installer version and the install folder that depends on it, then publishes both,
 * with a normalised SXSENABLED, as installer properties. The session comes from the replaceable
 * SessionFactory. The version comes from ProductVersion or else Version, and the base folder from
 * APPDIR. Either one missing ends the action with 1 before any property is written. Side-by-side
 * is on when the feature flag, under either spelling, or SXSENABLED already equals "1". In that
 * case the version is appended to APPDIR as a subfolder.
 */
using System;
using System.IO;

namespace CustomActions.Actions
{
    public class SetInstallerVersionPropertyHandler
    {
        /// <summary>
        /// Static and settable, so replacing it changes how every later Execute call in the process
        /// gets its session.
        /// </summary>
        public static Func<string, IMsiSession> SessionFactory { get; set; } =
            handle => new MsiSession(handle);

        public static int Execute(string msiHandle)
        {
            IMsiSession session = null!;

            try
            {
                session = SessionFactory(msiHandle);
                session.Log("Starting Custom Action: SetInstallerVersionProperty", MsiSession.InstallMessage.INFO);

                // These reads are not wrapped in GetPropertySafe, so a read error goes to the
                // outer catch and returns 1.
                string installerVersion = session.GetProperty("ProductVersion");
                if (string.IsNullOrWhiteSpace(installerVersion))
                {
                    installerVersion = session.GetProperty("Version");
                }

                // Reached only when both properties are blank. Nothing has been set yet, so a
                // failure here leaves every property untouched.
                if (string.IsNullOrWhiteSpace(installerVersion))
                {
                    session.Log("Failed to derive InstallerVersion: ProductVersion and Version properties are both empty.", MsiSession.InstallMessage.ERROR);
                    return 1;
                }

                var appDir = session.GetProperty("APPDIR");
                if (string.IsNullOrWhiteSpace(appDir))
                {
                    session.Log("APPDIR property is missing or empty.", MsiSession.InstallMessage.ERROR);
                    return 1;
                }

                // Same two-spelling lookup as in DetectSxSInstallsHandler. A failed read gives an
                // empty string, which counts as off.
                var sxsFlag = GetPropertySafe(session, "FEATURESIDEBYSIDEENABLED");
                if (string.IsNullOrWhiteSpace(sxsFlag))
                {
                    sxsFlag = GetPropertySafe(session, "FeatureSideBySideEnabled");
                }

                var sxsEnabled = string.Equals(sxsFlag, "1", StringComparison.Ordinal);
                // SXSENABLED is the last source tried. If it already holds "1", side-by-side stays
                // on even when the feature flag is unset.
                if (!sxsEnabled)
                {
                    sxsEnabled = string.Equals(GetPropertySafe(session, "SXSENABLED"), "1", StringComparison.Ordinal);
                }

                var normalizedAppDir = appDir.TrimEnd('\\');
                var installerVersionPath = sxsEnabled
                    ? Path.Combine(normalizedAppDir, installerVersion)
                    : normalizedAppDir;

                // The three properties are set one after another. If a later SetProperty throws,
                // the earlier ones stay set even though the action returns 1.
                session.SetProperty("InstallerVersion", installerVersion);
                session.Log($"InstallerVersion set to '{installerVersion}'.", MsiSession.InstallMessage.INFO);
                session.SetProperty("InstallerVersionedPath", installerVersionPath);
                session.Log($"InstallerVersionedPath set to '{installerVersionPath}'.", MsiSession.InstallMessage.INFO);
                // Rewrites SXSENABLED as exactly "1" or "0", whichever source enabled it.
                session.SetProperty("SXSENABLED", sxsEnabled ? "1" : "0");
                session.Log($"SXSENABLED set to '{(sxsEnabled ? "1" : "0")}'.", MsiSession.InstallMessage.INFO);
                return 0;
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                if (!string.IsNullOrWhiteSpace(ex.StackTrace))
                {
                    session?.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                }
                return 1;
            }
        }

        /// <summary>
        /// Logs a failed read as a warning and returns an empty string, so the optional flags can
        /// fall back to other names.
        /// </summary>
        private static string GetPropertySafe(IMsiSession session, string propertyName)
        {
            try
            {
                return session.GetProperty(propertyName);
            }
            catch (Exception ex)
            {
                session.Log($"Failed to read MSI property '{propertyName}': {ex.Message}", MsiSession.InstallMessage.WARNING);
                return string.Empty;
            }
        }
    }
}
