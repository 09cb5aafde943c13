/*
 * Finds a running file-system driver service named TelmeMexFsp+<version>, stops and deletes it
 * with sc.exe, then finds the matching SxS driver folder in a temp directory and unregisters its
 * DLL. The string-handle entry point builds a session, process executor and file-system wrapper
 * and hands them to the interface-based overload, which does all the work. That overload parses
 * sc.exe query output line by line, then calls FindMatchingTempFolder, which walks
 * GetAllTempDirectories in order. The SxS folder is moved under the application path for regsvr32
 * /u and then moved back to the temp folder. Exceptions are logged and return 1, while "nothing
 * found" paths return 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace CustomActions.TelmeMexFsp
{
    public class TelmeMexFspDriverCleanupHandler
    {
        /// <summary>
        /// Entry point taking the installer handle as a string. Its catch covers failures while
        /// building the session or reading its data. Session may still be null there, so logging
        /// uses the null-conditional operator.
        /// </summary>
        public static int CleanupFirstTimeInstalls(string msiHandle)
        {
            int hRecord = 0;

            MsiSession session = null;

            try
            {
                session = new MsiSession(msiHandle);
                session.Log("Starting Custom Action: TelmeMexFsp Driver Cleanup", MsiSession.InstallMessage.INFO);

                // Only trailing backslashes are stripped, so Path.Combine gives "...\Cloud Drive
                // Mapper\SxS\SxS.<version>". A value of "\\" trims to an empty string and falls
                // back to the default path.
                string appPath = session.CustomActionData.TrimEnd('\\');
                if (string.IsNullOrWhiteSpace(appPath))
                {
                    session.Log("AppPath is null or empty, defaulting to 'C:\\Program Files\\TelmeMex\\Cloud Drive Mapper'.", MsiSession.InstallMessage.INFO);
                    appPath = @"C:\Program Files\TelmeMex\Cloud Drive Mapper";
                }

                var executor = new ProcessExecutor();
                var fs = new FileSystemWrapper();
                // The worker's return code becomes the custom action result.
                return CleanupFirstTimeInstalls(session, appPath, executor, fs);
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

        /// <summary>
        /// Worker overload that takes interfaces for logging, command execution and file access. It
        /// returns 1 only when an exception reaches its outer catch, and 0 otherwise.
        /// </summary>
        public static int CleanupFirstTimeInstalls(IMsiSession session, string appPath, IProcessExecutor processExecutor, IFileSystem fs)
        {
            session.Log("Executing driver cleanup process...", MsiSession.InstallMessage.INFO);

            try
            {
                // Lists every driver service in any state, one output line per array element, so
                // the loop below sees blocks of SERVICE_NAME, TYPE and STATE lines.
                string[] queryLines = processExecutor.ExecuteCommandCaptureOutput("sc.exe query type= driver state= all");
                session.Log("Checking TelmeMexFsp running driver services.", MsiSession.InstallMessage.INFO);

                string driverVersion = null;
                bool productService = false;
                bool runningState = false;
                bool fileSystemType = false;

                foreach (var line in queryLines)
                {
                    // Each service block starts with its SERVICE_NAME line; the state and type
                    // flags describe that service alone.
                    if (line.StartsWith("SERVICE_NAME:"))
                    {
                        productService = false;
                        runningState = false;
                        fileSystemType = false;
                    }
                    // Example: "SERVICE_NAME: TelmeMexFsp+2.1.0" sets driverVersion to "2.1.0".
                    // driverVersion is not cleared at a new block, so it keeps the last matched
                    // version.
                    if (Regex.IsMatch(line, @"^SERVICE_NAME:\s*TelmeMexFsp\+(.+)$"))
                    {
                        productService = true;
                        driverVersion = Regex.Match(line, @"^SERVICE_NAME:\s*TelmeMexFsp\+(.+)$").Groups[1].Value.Trim();
                    }
                    // Matches only a STATE line whose code is 4 followed by RUNNING.
                    if (Regex.IsMatch(line, @"^\s*STATE\s*:\s*4\s*RUNNING"))
                    {
                        runningState = true;
                    }
                    if (Regex.IsMatch(line, @"^\s*TYPE\s*:\s*2\s*FILE_SYSTEM_DRIVER"))
                    {
                        fileSystemType = true;
                    }

                    // The three flags are reset at each SERVICE_NAME line, so all conditions must
                    // hold within one service block. The check runs on every line, so it fires as
                    // soon as the last of the STATE or TYPE lines for that block is read.
                    if (productService && !string.IsNullOrEmpty(driverVersion) && runningState && fileSystemType)
                    {
                        session.Log("Detected TelmeMexFsp service running with version: " + driverVersion, MsiSession.InstallMessage.INFO);
                        
                        string fullServiceName = "TelmeMexFsp+" + driverVersion;
                        // The name is placed inside double quotes on a command line. Names
                        // containing a quote, percent sign, CR or LF are not passed to sc.exe.
                        if (!IsSafeCommandArgument(fullServiceName))
                        {
                            session.Log($"Skipping stop/delete of service with unsupported characters in its name: {fullServiceName}", MsiSession.InstallMessage.INFO);
                        }
                        else
                        {
                            try
                            {
                                // Stop runs before delete. An exception from either is logged at
                                // INFO level without failing the action, and processing continues
                                // to the folder search.
                                var stopResults = processExecutor.ExecuteCommandCaptureOutput($"sc.exe stop \"{fullServiceName}\"");
                                session.Log($"Stopped service {fullServiceName}: {String.Join(" ", stopResults)}", MsiSession.InstallMessage.INFO);

                                var deleteResults = processExecutor.ExecuteCommandCaptureOutput($"sc.exe delete \"{fullServiceName}\"");
                                session.Log($"Deleted service {fullServiceName}: {String.Join(" ", deleteResults)}", MsiSession.InstallMessage.INFO);
                            }
                            catch (Exception serviceEx)
                            {
                                session.Log($"Failed to stop/delete service {fullServiceName}: " + serviceEx.Message, MsiSession.InstallMessage.INFO);
                            }
                        }
                        // Only the first qualifying service is handled, and the rest of the output
                        // is ignored.
                        break;
                    }
                }

                // driverVersion is set by any TelmeMexFsp+ service line, running or not. So this
                // early exit happens only when no such service name appeared in the output.
                if (string.IsNullOrEmpty(driverVersion))
                {
                    session.Log("No running TelmeMexFsp driver service found. Exiting.", MsiSession.InstallMessage.INFO);
                    return 0;
                }

                string matchingFolder = FindMatchingTempFolder(session, driverVersion, fs);
                if (string.IsNullOrEmpty(matchingFolder))
                {
                    session.Log($"No matching SxS folder with DLL found for version {driverVersion}. Exiting.", MsiSession.InstallMessage.INFO);
                    return 0;
                }

                // Example: with version "2.1.0" and the default appPath, the app path is
                // "C:\Program Files\TelmeMex\Cloud Drive Mapper\SxS\SxS.2.1.0". The temp path is
                // "<temp>\TelmeMexFspTemp...\SxS\SxS.2.1.0".
                string sxsFolderName = "SxS\\SxS." + driverVersion;
                string appSxsFolderPath = Path.Combine(appPath, sxsFolderName); 
                string tempSxsFolderPath = Path.Combine(matchingFolder, sxsFolderName);
                session.Log("Found TelmeMexFsp Driver Pack at location: " + matchingFolder, MsiSession.InstallMessage.INFO);
                session.Log("Moving folder back to AppPath: " + appSxsFolderPath, MsiSession.InstallMessage.INFO);

                // Creates the "...\SxS" parent so it exists before the folder is moved beneath it.
                fs.CreateDirectory(Path.GetDirectoryName(appSxsFolderPath));
                fs.MoveDirectory(tempSxsFolderPath, appSxsFolderPath);

                // --- START REGSVR OPERATION ---
                string dllPath = Path.Combine(appSxsFolderPath, "TelmeMexFsp-x64.dll");
                session.Log($"Unregistering DLL: {dllPath}", MsiSession.InstallMessage.INFO);

                if (!IsSafeCommandArgument(dllPath))
                {
                    session.Log("DLL path contains unsupported characters; skipping unregistration.", MsiSession.InstallMessage.ERROR);
                }
                else
                {
                    // /u unregisters and /s suppresses dialogs. Success is judged only by scanning
                    // the captured output for "Error", ignoring case. A reported failure is logged
                    // but does not change the return code.
                    var regsvrResults = processExecutor.ExecuteCommandCaptureOutput($"regsvr32.exe /u /s \"{dllPath}\"");

                    if (regsvrResults.Any(r => r.Contains("Error", StringComparison.OrdinalIgnoreCase)))
                    {
                        session.Log($"DLL unregistration failed: " + string.Join(Environment.NewLine, regsvrResults), MsiSession.InstallMessage.ERROR);
                    }
                    else
                    {
                        session.Log($"DLL unregistered successfully.", MsiSession.InstallMessage.INFO);
                    }
                }

                // Move folder back to the original Temp location
                fs.MoveDirectory(appSxsFolderPath, tempSxsFolderPath);
                // The move back to temp runs whether unregistration succeeded, reported an error
                // or was skipped. An exception from either move reaches the catch and returns 1.
                session.Log("Moved contents back to Temp successfully: " + matchingFolder, MsiSession.InstallMessage.INFO);
            }
            catch (Exception ex)
            {
                session.Log("Error during driver cleanup: " + ex.Message, MsiSession.InstallMessage.ERROR);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                    session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                
                return 1; 
            }

            session.Log("Ending Custom Action: TelmeMexFsp Driver Cleanup", MsiSession.InstallMessage.INFO);

            return 0;
        }

        /// <summary>
        /// Returns false for null or empty values and for any value containing a double quote,
        /// percent sign, carriage return or line feed.
        /// </summary>
        private static bool IsSafeCommandArgument(string value)
        {
            return !string.IsNullOrEmpty(value) && value.IndexOfAny(new[] { '"', '%', '\r', '\n' }) < 0;
        }
        
        /// <summary>
        /// Returns the first top-level "TelmeMexFspTemp*" folder that holds
        /// SxS\SxS.&lt;version&gt;\TelmeMexFsp-x64.dll, or null if none does. The search follows
        /// the order of GetAllTempDirectories and skips directories that do not exist.
        /// </summary>
        private static string FindMatchingTempFolder(IMsiSession session, string driverVersion, IFileSystem fs)
        {
            session.Log("Searching for matching SxS folder in Temp directories.", MsiSession.InstallMessage.INFO);
            foreach (string tempDir in GetAllTempDirectories())
            {
                if (!fs.DirectoryExists(tempDir)) continue;

                var folders = fs.GetDirectories(tempDir, "TelmeMexFspTemp*", SearchOption.TopDirectoryOnly);
                foreach (var folder in folders)
                {
                    string sxsPath = Path.Combine(Path.Combine(folder, "SxS\\SxS." + driverVersion), "TelmeMexFsp-x64.dll");
                    if (fs.FileExists(sxsPath))
                    {
                        return folder;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Lazily yields directories in order: the running account's local Temp, each profile
        /// folder under C:\Users, then the Windows Temp. A directory may appear twice, which only
        /// repeats a check because the first match wins.
        /// </summary>
        private static IEnumerable<string> GetAllTempDirectories()
        {
            yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Temp");

            // This calls the file system directly, not through IFileSystem. It runs only when
            // enumeration reaches it, so any exception here passes through FindMatchingTempFolder
            // to the worker's catch.
            string[] userDirs = Directory.GetDirectories(@"C:\Users");
            foreach (string userDir in userDirs)
            {
                yield return Path.Combine(userDir, @"AppData\Local\Temp");
            }

            yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Temp");
        }
    }
}
