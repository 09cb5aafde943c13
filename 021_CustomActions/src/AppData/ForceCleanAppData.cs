/*
 * Deletes this product's local app-data folders from every user profile under C:\Users except the
 * shared or default profiles listed. Execute opens the session, creates a real FileSystemHelper
 * and calls ExecuteInternal. ExecuteInternal takes the helper as a parameter so it can run against
 * a substitute. Each profile's three candidate paths are handled in order, and a failed deletion
 * is logged and skipped. Only an error outside the per-path handling, such as listing C:\Users,
 * returns 1.
 */
using System;
using System.IO;
using System.Linq;
using CustomActions.Helpers;

namespace CustomActions.AppData
{
    /// <summary>
    /// MSI Action: ForceCleanAppDataMSI
    /// </summary>
    public class ForceCleanAppData
    {
        /// <summary>
        /// If CreateSession throws, session is null and nothing is logged before returning 1.
        /// </summary>
        public static int Execute(string msiHandle)
        {
            IMsiSession session = null!;
            try
            {
                session = MsiSessionFactory.CreateSession(msiHandle);
                var fileSystemHelper = new FileSystemHelper();
                return ExecuteInternal(session, fileSystemHelper);
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                return 1;
            }
        }

        public static int ExecuteInternal(IMsiSession session, IFileSystemHelper fileSystemHelper)
        {
            try
            {
                session.Log("Starting Custom Action: ForceCleanAppDataMSI", MsiSession.InstallMessage.INFO);

                // Only profiles directly under this fixed root are visited.
                string usersRoot = @"C:\Users";
                string[] excludedFolders = { "All Users", "Default User", "Public", "Default" };

                // DirectoryInfo.Name is the last path segment, for example "C:\Users\Public" gives
                // "Public". It is compared against the exclusions without regard to case.
                var userDirs = fileSystemHelper.GetDirectories(usersRoot)
                    .Where(dir => !excludedFolders.Contains(new DirectoryInfo(dir).Name, StringComparer.OrdinalIgnoreCase))
                    .ToArray();

                foreach (var userDir in userDirs)
                {
                    // The two product folders come before their parent. The parent's emptiness
                    // check therefore sees them already gone. For example, a TelmeMex folder that
                    // held only CloudDriveMapper-v3 is empty by the third step and gets removed.
                    var paths = new[] {
                        Path.Combine(userDir, @"AppData\Local\TelmeMex\CloudDriveMapper-v3"),
                        Path.Combine(userDir, @"AppData\Local\TelmeMex\Cloud Drive Mapper"),
                        Path.Combine(userDir, @"AppData\Local\TelmeMex")
                    };

                    foreach (var path in paths)
                    {
                        // Paths that do not exist are skipped without a log entry.
                        if (fileSystemHelper.DirectoryExists(path))
                        {
                            try
                            {
                                // The parent TelmeMex folder is kept when another product still
                                // stores data in it.
                                if (path.EndsWith("TelmeMex") && !fileSystemHelper.IsDirectoryEmpty(path))
                                    continue;

                                // Recursive, so the whole tree under the path is removed.
                                fileSystemHelper.DeleteDirectory(path, true);
                                session.Log($"Removed: {path}", MsiSession.InstallMessage.INFO);
                            }
                            catch (Exception ex)
                            {
                                // Logged at INFO and swallowed. A locked folder in one profile
                                // does not stop the remaining paths or profiles.
                                session.Log($"Failed to remove {path}: {ex.Message}", MsiSession.InstallMessage.INFO);
                            }
                        }
                    }
                }

                session.Log("Ending Custom Action: ForceCleanAppDataMSI", MsiSession.InstallMessage.INFO);
                return 0;
            }
            catch (Exception ex)
            {
                // Reached for errors outside the per-path try, such as failing to enumerate
                // C:\Users.
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
                return 1;
            }
        }
    }
}
