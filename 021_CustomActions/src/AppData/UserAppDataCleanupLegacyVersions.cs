/*
 * Clears cached data left by older installs, but only when the version recorded in HKLM parses and
 * is no higher than 3.19.2. Execute builds real file-system and registry helpers and hands them to
 * ExecuteInternal. For each profile, every subfolder of the product folder is treated as a sign-in
 * folder. Its ContentCache and DB directories and its top-level .grpc files are deleted. A
 * missing, unparsable or newer version ends the action with 0 and changes nothing. Directory
 * deletions go through the helper, but the .grpc files are listed and deleted with System.IO
 * directly.
 */
using System;
using System.IO;
using System.Linq;
using CustomActions.Helpers;

namespace CustomActions.AppData
{
    public class UserAppDataCleanupLegacyVersions
    {
        public static int Execute(string msiHandle)
        {
            IMsiSession session = null!;
            try
            {
                session = MsiSessionFactory.CreateSession(msiHandle);
                var fileSystemHelper = new FileSystemHelper();
                var registryHelper = new RegistryHelper();
                return ExecuteInternal(session, fileSystemHelper, registryHelper);
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                return 1;
            }
        }

        public static int ExecuteInternal(IMsiSession session, IFileSystemHelper fileSystemHelper, IRegistryHelper registryHelper)
        {
            try
            {
                session.Log("Starting Custom Action: UserAppDataCleanup", MsiSession.InstallMessage.INFO);

                // The empty default means a failed lookup falls into the no-version branch below.
                string currentPRIVERIOVersion = string.Empty;
                try
                {
                    // GetPRIVERIOVersion throws when the value is blank. That exception is caught
                    // here and logged instead of failing the action.
                    currentPRIVERIOVersion = GetPRIVERIOVersion(session, registryHelper);
                }
                catch (Exception ex)
                {
                    session.Log("UserAppDataCleanupLegacy: Unable to get upgrade path " + ex.Message, MsiSession.InstallMessage.INFO);
                }

                bool shouldClean = false;
                if (!string.IsNullOrWhiteSpace(currentPRIVERIOVersion))
                {
                    try
                    {
                        // System.Version needs two to four numeric parts. A value such as "3.19"
                        // parses, while "3.19.2-beta" throws and lands in the catch below.
                        var version = new System.Version(currentPRIVERIOVersion);
                        var maxVersion = new System.Version(3, 19, 2, int.MaxValue);
                        if (version <= maxVersion)
                        {
                            shouldClean = true;
                        }
                    }
                    catch
                    {
                        // Any parse exception is caught by the bare catch and treated as "skip"
                        // with return 0, not as a failure.
                        session.Log($"UserAppDataCleanupLegacy: Could not parse version '{currentPRIVERIOVersion}', skipping cleanup.", MsiSession.InstallMessage.INFO);
                        session.Log("Ending Custom Action: UserAppDataCleanup", MsiSession.InstallMessage.INFO);
                        return 0; // gracefully exit if version is invalid
                    }
                }
                else
                {
                    // No version found — gracefully skip cleanup
                    session.Log("UserAppDataCleanupLegacy: No version found, skipping cleanup.", MsiSession.InstallMessage.INFO);
                    session.Log("Ending Custom Action: UserAppDataCleanup", MsiSession.InstallMessage.INFO);
                    return 0;
                }

                // Reached only for a parsed version above the limit.
                if (!shouldClean)
                {
                    session.Log($"UserAppDataCleanupLegacy: PRIVERIO version '{currentPRIVERIOVersion}' is above 3.19.2, skipping cleanup.", MsiSession.InstallMessage.INFO);
                    session.Log("Ending Custom Action: UserAppDataCleanup", MsiSession.InstallMessage.INFO);
                    return 0;
                }

                // Only cleanup for versions <= 3.19.2
                string[] excludedFolders = { "All Users", "Default User", "Public", "Default" };
                // Same profile filter as the other cleanup actions, using DirectoryInfo.Name
                // compared without regard to case.
                var userDirs = fileSystemHelper
                    .GetDirectories(@"C:\Users")
                    .Where(dir => !excludedFolders.Contains(new DirectoryInfo(dir).Name, StringComparer.OrdinalIgnoreCase))
                    .ToArray();

                foreach (var userDir in userDirs)
                {
                    var userName = new DirectoryInfo(userDir).Name;
                    var priverioBasePath = fileSystemHelper.CombinePath(userDir, @"AppData\Local\TelmeMex\Cloud Drive Mapper");
                    // Profiles without the product folder are skipped without a log entry.
                    if (fileSystemHelper.DirectoryExists(priverioBasePath))
                    {
                        session.Log($"UserAppDataCleanupLegacy: Processing user '{userName}' at '{priverioBasePath}'", MsiSession.InstallMessage.INFO);
                        // Every immediate subfolder is processed, whatever its name.
                        var signInDirs = fileSystemHelper.GetDirectories(priverioBasePath);

                        foreach (var signInDir in signInDirs)
                        {
                            var signInFolderName = new DirectoryInfo(signInDir).Name;
                            session.Log($"UserAppDataCleanupLegacy:   Sign-in folder: '{signInFolderName}'", MsiSession.InstallMessage.INFO);
                            var contentCachePath = fileSystemHelper.CombinePath(signInDir, "ContentCache");
                            var dbPath = fileSystemHelper.CombinePath(signInDir, "DB");

                            session.Log($"UserAppDataCleanupLegacy:     Will delete (if exists): '{contentCachePath}'", MsiSession.InstallMessage.INFO);
                            session.Log($"UserAppDataCleanupLegacy:     Will delete (if exists): '{dbPath}'", MsiSession.InstallMessage.INFO);

                            // Missing folders are logged as "Expected directory not found" rather
                            // than skipped silently.
                            DeleteIfExists(session, fileSystemHelper, contentCachePath);
                            DeleteIfExists(session, fileSystemHelper, dbPath);

                            // Delete any *.grpc files in the signInDir

                            var grpcFiles = Directory.Exists(signInDir)
                                ? Directory.GetFiles(signInDir, "*.grpc")
                                : Array.Empty<string>();

                            // The .grpc list comes from System.IO, not the helper, so a substitute
                            // helper does not cover it. Only the sign-in folder itself is
                            // searched. An exception while listing falls outside the per-file try
                            // and ends the action with 1.
                            foreach (var grpcFile in grpcFiles)
                            {
                                session.Log($"UserAppDataCleanupLegacy:     Will delete .grpc file: '{grpcFile}'", MsiSession.InstallMessage.INFO);
                                try
                                {
                                    // Each file has its own try, so one locked file is logged and
                                    // the rest are still attempted.
                                    File.Delete(grpcFile);
                                    session.Log($"Removed: {grpcFile}", MsiSession.InstallMessage.INFO);
                                }
                                catch (Exception ex)
                                {
                                    session.Log($"Failed to remove {grpcFile}: {ex.Message}", MsiSession.InstallMessage.INFO);
                                }
                            }
                        }
                    }
                }
                session.Log("Ending Custom Action: UserAppDataCleanup", MsiSession.InstallMessage.INFO);
                return 0;
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                return 1;
            }
        }

        /// <summary>
        /// Recursively deletes the directory if present and logs a failure instead of throwing.
        /// Unlike the helper in UserAppDataCleanup, it also logs a directory that is absent.
        /// </summary>
        private static void DeleteIfExists(IMsiSession session, IFileSystemHelper fileSystemHelper, string path)
        {
            if (fileSystemHelper.DirectoryExists(path))
            {
                try
                {
                    fileSystemHelper.DeleteDirectory(path, true);
                    session.Log($"Removed: {path}", MsiSession.InstallMessage.INFO);
                }
                catch (Exception ex)
                {
                    session.Log($"Failed to remove {path}: {ex.Message}", MsiSession.InstallMessage.INFO);
                }
            }
            else
            {
                session.Log($"Expected directory not found: {path}", MsiSession.InstallMessage.INFO);
            }
        }

        /// <summary>
        /// Returns the HKLM Version value when it is non-blank. Otherwise it logs a warning and
        /// throws, and the caller turns that into the skip path.
        /// </summary>
        private static string GetPRIVERIOVersion(IMsiSession session, IRegistryHelper registryHelper)
        {
            session.Log("UserAppDataCleanupLegacy: Reading HKLM values (Version).", MsiSession.InstallMessage.INFO);

            var priverioVersion = registryHelper.GetValue(@"HKLM\SOFTWARE\TelmeMex\Cloud Drive Mapper\", @"Version");
            session.Log($"UserAppDataCleanupLegacy: Version read = '{priverioVersion ?? "<null>"}'", MsiSession.InstallMessage.INFO);

            if (!string.IsNullOrWhiteSpace(priverioVersion))
            {
                session.Log($"UserAppDataCleanupLegacy: PRIVERIO Version obtained from HKLM Version = {priverioVersion}", MsiSession.InstallMessage.INFO);
                return priverioVersion;
            }

            session.Log("UserAppDataCleanupLegacy: Unable to get the current version of PRIVERIO.", MsiSession.InstallMessage.WARNING);
            throw new Exception("Unable to get the current version");
        }

    }
}
