/*
 * Detects a running file system driver whose service name contains "TelmeMexFsp+" by running
 * sc.exe and scanning its output line by line. Execute reads AI_BUILD_NAME and fails the action
 * only when that driver is running and the build name is "Build_silent_msi". CheckDriverRunning
 * records its verdict in TelmeMexFspDriverStatus as "Running", "NotRunning" or "Error". On a
 * positive result it also writes that value to the current user's RunOnce key.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace CustomActions.TelmeMexFsp
{
    public class TelmeMexFspDriverChecker
    {
        /// <summary>
        /// Executes the driver check and returns 0 (Success) or 1 (Failure)
        /// </summary>
        public static int Execute(string msiHandle)
        {
            MsiSession session = null;
            try
            {
                // Concrete session here, while CheckDriverRunning takes interfaces so the session
                // and process runner can be substituted.
                session = new MsiSession(msiHandle);
                session.Log("Starting TelmeMexFsp Driver Check Custom Action", MsiSession.InstallMessage.INFO);

                // Get AI_BUILD_NAME
                string buildName = session.GetProperty("AI_BUILD_NAME");
                session.Log("AI_BUILD_NAME property value: " + buildName, MsiSession.InstallMessage.INFO);

                var executor = new ProcessExecutor();

                // The check runs first, so the status property is set even for other build names,
                // where a running driver still yields 0.
                if (CheckDriverRunning(session, executor) && buildName == "Build_silent_msi")
                {
                    session.Log("Error: Our file system driver is running...", MsiSession.InstallMessage.INFO);
                    return 1; // Failure
                }

                return 0; // Success
            }
            catch (Exception ex)
            {
                session?.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.INFO);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                    session?.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                return 1;
            }
        }

        /// <summary>
        /// Checks if the TelmeMexFsp driver is running and sets MSI properties accordingly
        /// </summary>
        public static bool CheckDriverRunning(IMsiSession session, IProcessExecutor executor)
        {
            try
            {
                // Lists driver services in every state; the output is read as blocks, each
                // starting with a SERVICE_NAME line followed by TYPE and STATE lines.
                string cmd = "sc.exe query type= driver state= all";
                session.Log("Executing command: " + cmd, MsiSession.InstallMessage.INFO);

                var serviceList = executor.ExecuteCommandCaptureOutput(cmd);
                string driverVersion = null;
                // These flags carry state across lines: svcInfo marks a block belonging to a
                // matching service, and the other two record what that block has shown.
                bool svcInfo = false;
                bool runningState = false;
                bool fileSystemType = false;

                foreach (string line in serviceList)
                {
                    // Case-insensitive comparison
                    if (line.StartsWith("SERVICE_NAME:", StringComparison.OrdinalIgnoreCase))
                    {
                        // A non-matching name clears svcInfo and both detection flags.
                        svcInfo = line.Contains("TelmeMexFsp+");
                        if (svcInfo)
                        {
                            int idx = line.IndexOf('+');
                            if (idx != -1 && idx + 1 < line.Length)
                            {
                                // Everything after the first '+' is kept, so "SERVICE_NAME:
                                // TelmeMexFsp+2.1" gives "2.1"; a name ending in '+' yields no
                                // version.
                                driverVersion = line.Substring(idx + 1).Trim();
                                session.Log("Found service name with version: " + driverVersion, MsiSession.InstallMessage.INFO);
                            }
                            else
                            {
                                session.Log("Unable to extract driver version from service name.", MsiSession.InstallMessage.INFO);
                            }
                        }
                        else
                        {
                            runningState = false;
                            fileSystemType = false;
                        }
                    }

                    // Case-insensitive substring match, so a line such as "STATE : 4 RUNNING" sets
                    // the flag.
                    if (svcInfo && line.Contains("STATE", StringComparison.OrdinalIgnoreCase) &&
                        line.Contains("RUNNING", StringComparison.OrdinalIgnoreCase))
                    {
                        runningState = true;
                        session.Log("Detected service state: RUNNING", MsiSession.InstallMessage.INFO);
                    }

                    // Matches a line such as "TYPE : 2 FILE_SYSTEM_DRIVER".
                    if (svcInfo && line.Contains("TYPE", StringComparison.OrdinalIgnoreCase) &&
                        line.Contains("FILE_SYSTEM_DRIVER", StringComparison.OrdinalIgnoreCase))
                    {
                        fileSystemType = true;
                        session.Log("Detected service type: FILE_SYSTEM_DRIVER", MsiSession.InstallMessage.INFO);
                    }

                    // Tested after every line, so the scan stops as soon as version, running state
                    // and file system type have all been seen.
                    if (svcInfo && !string.IsNullOrEmpty(driverVersion) && runningState && fileSystemType)
                    {
                        session.Log("TelmeMexFsp driver is running with version: " + driverVersion + ". Setting MSI property TelmeMexFspDriverStatus to 'Running'.", MsiSession.InstallMessage.INFO);
                        session.SetProperty("TelmeMexFspDriverStatus", "Running");

                        WriteRegistryValue(session, "TelmeMexFspDriverStatus", "Running");
                        return true;
                    }
                }

                // Reached when the output runs out without a match, including when it has no
                // lines.
                session.Log("No running TelmeMexFsp driver service detected.", MsiSession.InstallMessage.INFO);
                session.SetProperty("TelmeMexFspDriverStatus", "NotRunning");
                return false;
            }
            catch (Exception ex)
            {
                session.Log("Unhandled exception in CheckDriverRunning: " + ex.Message, MsiSession.InstallMessage.INFO);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                    session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);

                // An exception is reported as "Error" and returns false, so Execute then returns
                // 0.
                session.SetProperty("TelmeMexFspDriverStatus", "Error");
                return false;
            }
        }

        /// <summary>
        /// Creates the RunOnce subkey under HKEY_CURRENT_USER if it is absent; failures are only
        /// logged, so the caller's true result stands.
        /// </summary>
        private static void WriteRegistryValue(IMsiSession session, string name, string value)
        {
            try
            {
                string regPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce";
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(regPath, true))
                {
                    if (key != null)
                    {
                        key.SetValue(name, value, RegistryValueKind.String);
                        session.Log($"Successfully wrote registry value: {name} = {value} in {regPath}", MsiSession.InstallMessage.INFO);
                    }
                    else
                    {
                        session.Log($"Failed to open registry key: {regPath}", MsiSession.InstallMessage.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                session.Log("Error writing registry value: " + ex.Message, MsiSession.InstallMessage.ERROR);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                    session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
            }
        }
    }
}
