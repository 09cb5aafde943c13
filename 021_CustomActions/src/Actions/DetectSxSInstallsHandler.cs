/*
 * Decides whether side-by-side mode is on and stores the answer as "1" or "0" in the SXSENABLED
 * installer property. The static Execute opens a session from the installer handle, builds a
 * handler with a real RegistryHelper and hands the work to ExecuteInternal. Because the registry
 * helper comes in through the constructor, ExecuteInternal can run against a substitute. The
 * answer combines a feature-flag property, tried under two spellings, with the number of subkeys
 * under the installs key. Any exception is logged and turned into return code 1.
 */
using System;
using System.Linq;
using CustomActions.Helpers;

namespace CustomActions.Actions
{
    public class DetectSxSInstallsHandler
    {
        /// <summary>
        /// Set once by the constructor. The constructor's null guard means ExecuteInternal can call
        /// it without checking.
        /// </summary>
        private readonly IRegistryHelper _registryHelper;
        /// <summary>
        /// Only the number of subkeys under this key is used. Their names and values are ignored.
        /// </summary>
        private const string InstallsRegistryPath = @"HKLM\Software\TelmeMex\Cloud Drive Mapper\Installs";

        public DetectSxSInstallsHandler(IRegistryHelper registryHelper)
        {
            _registryHelper = registryHelper ?? throw new ArgumentNullException(nameof(registryHelper));
        }

        /// <summary>
        /// Returns 0 on success and 1 on any failure. If CreateSession throws, session is still
        /// null, so the null-conditional logging in the catch writes nothing.
        /// </summary>
        public static int Execute(string msiHandle)
        {
            IMsiSession session = null!;
            try
            {
                session = MsiSessionFactory.CreateSession(msiHandle);
                var handler = new DetectSxSInstallsHandler(new RegistryHelper());
                return handler.ExecuteInternal(session);
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception in DetectSxSInstallsHandler: " + ex.Message, MsiSession.InstallMessage.ERROR);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    session?.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                }
                return 1;
            }
        }

        public int ExecuteInternal(IMsiSession session)
        {
            try
            {
                session.Log("Starting Custom Action: DetectSxSInstalls", MsiSession.InstallMessage.INFO);

                // The upper-case name is read first. The mixed-case name is tried only when the
                // first is null, empty or whitespace, including when GetPropertySafe swallowed a
                // read error.
                var sxsFlag = GetPropertySafe(session, "FEATURESIDEBYSIDEENABLED");
                if (string.IsNullOrWhiteSpace(sxsFlag))
                {
                    sxsFlag = GetPropertySafe(session, "FeatureSideBySideEnabled");
                }

                // Only the exact string "1" turns the flag on. "true", " 1" or "01" all leave it
                // off.
                var flagEnabled = string.Equals(sxsFlag, "1", StringComparison.Ordinal);
                // A null result from the helper counts as zero installs rather than failing on
                // .Length.
                var installedSxSVersions = _registryHelper.GetSubKeyNames(InstallsRegistryPath) ?? Array.Empty<string>();
                // It takes two or more subkeys to count as side-by-side. For example, one
                // installed version gives false and two give true.
                var hasInstalledSxS = installedSxSVersions.Length >= 2;

                // Either condition alone enables the mode. Which one matched only changes the log
                // message, and the flag is reported when both are true.
                if (flagEnabled || hasInstalledSxS)
                {
                    if (flagEnabled)
                    {
                        session.Log("SxS feature flag is 1. Enabling side-by-side mode.", MsiSession.InstallMessage.INFO);
                    }
                    else
                    {
                        session.Log($"SxS detected from registry state ({installedSxSVersions.Length} installed versions). Enabling side-by-side mode.", MsiSession.InstallMessage.INFO);
                    }

                    // SXSENABLED gets an explicit "1" or "0" on every successful path, so later
                    // steps never see it left over from an earlier value.
                    session.SetProperty("SXSENABLED", "1");
                    return 0;
                }

                session.Log("SxS feature flag is not 1. Side-by-side mode disabled.", MsiSession.InstallMessage.INFO);
                session.SetProperty("SXSENABLED", "0");
                return 0;
            }
            catch (Exception ex)
            {
                // Failures from the helper or from SetProperty land here and give 1. The
                // null-conditional guards here are redundant because session was already used
                // above.
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    session?.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                }
                return 1;
            }
        }

        /// <summary>
        /// Turns a failed property read into a logged warning and an empty string. The caller then
        /// falls through to its fallback property name instead of aborting.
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
