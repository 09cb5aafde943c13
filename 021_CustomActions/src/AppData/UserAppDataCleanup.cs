/*
 * Removes this product's folders from each user's local app data under C:\Users, skipping the
 * listed shared and default profiles. The parent TelmeMex folder is removed only when nothing else
 * is left in it. Execute opens the session with a real FileSystemHelper, and ExecuteInternal does
 * all file work through that helper, so it can run against a substitute. A failed deletion is
 * logged and skipped, and only errors outside those per-directory attempts return 1.
 */
using System;
using System.Linq;
using CustomActions.Helpers;

namespace CustomActions.AppData
{
    public class UserAppDataCleanup
    {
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
                session.Log("Starting Custom Action: UserAppDataCleanup", MsiSession.InstallMessage.INFO);

                string[] excludedFolders = { "All Users", "Default User", "Public", "Default" };

                // Each folder's name, as returned by the helper, is compared against the
                // exclusions without regard to case.
                var userDirs = fileSystemHelper
                .GetDirectories(@"C:\Users")
                .Where(dir => !excludedFolders.Contains(fileSystemHelper.GetDirectoryName(dir), StringComparer.OrdinalIgnoreCase))
                .ToArray();

                foreach (var userDir in userDirs)
                {
                    var cdmv3Path = fileSystemHelper.CombinePath(userDir, @"AppData\Local\TelmeMex\CloudDriveMapper-v3");
                    var priverioClassicPath = fileSystemHelper.CombinePath(userDir, @"AppData\Local\TelmeMex\Cloud Drive Mapper");
                    var telmeMexPath = fileSystemHelper.CombinePath(userDir, @"AppData\Local\TelmeMex");

                    // The two product folders are deleted before the check below, so an emptiness
                    // test that runs after them can succeed.
                    DeleteDirectoryIfExists(session, fileSystemHelper, cdmv3Path);
                    DeleteDirectoryIfExists(session, fileSystemHelper, priverioClassicPath);

                    // The parent is removed only when empty, so any other contents under TelmeMex
                    // are kept.
                    if (fileSystemHelper.DirectoryExists(telmeMexPath) && fileSystemHelper.IsDirectoryEmpty(telmeMexPath))
                    {
                        // logIfEmpty only changes the wording of the success log line.
                        DeleteDirectoryIfExists(session, fileSystemHelper, telmeMexPath, logIfEmpty: true);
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
        /// Does nothing when the path is absent. A recursive delete failure is logged at INFO and
        /// swallowed, so the caller's loop carries on.
        /// </summary>
        private static void DeleteDirectoryIfExists(IMsiSession session, IFileSystemHelper fileSystemHelper, string path, bool logIfEmpty = false)
        {
            if (fileSystemHelper.DirectoryExists(path))
            {
                try
                {
                    fileSystemHelper.DeleteDirectory(path, true);
                    session.Log(logIfEmpty ? $"Removed empty directory: {path}" : $"Removed: {path}", MsiSession.InstallMessage.INFO);
                }
                catch (Exception ex)
                {
                    session.Log($"Failed to remove {path}: {ex.Message}", MsiSession.InstallMessage.INFO);
                }
            }
        }
    }
}
