using System;
using System.IO;

namespace CustomActions.Logging
{
    /// <summary>
    /// Handles the CopyLogFileHandler custom action logic.
    /// </summary>
    public class CopyLogFileHandler
    {
        private readonly IMsiSession _session;

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyLogFileHandler"/> class.
        /// </summary>
        /// <param name="session">MSI session abstraction.</param>
        public CopyLogFileHandler(IMsiSession session)
        {
            // A session is required; null throws before any property is read.
            _session = session ?? throw new ArgumentNullException(nameof(session));
        }

        /// <summary>
        /// Custom action entry point.
        /// </summary>
        /// <param name="msiHandle">Handle to the MSI session.</param>
        /// <returns>0 on success or unhandled error, 1 if the copy could not be done.</returns>
        public static int Execute(string msiHandle)
        {
            IMsiSession session = null;
            try
            {
                // Created through MsiSessionFactory so that tests can supply a mock session.
                session = MsiSessionFactory.CreateSession(msiHandle);
                session.Log("Starting Custom Action: CopyLogFile", MsiSession.InstallMessage.INFO);

                var handler = new CopyLogFileHandler(session);
                return handler.ExecuteInternal();
            }
            catch (Exception ex)
            {
                if (session != null)
                {
                    session.Log("Unhandled exception in CopyLogFile: " + ex.Message, MsiSession.InstallMessage.ERROR);
                }
                if (!string.IsNullOrEmpty(ex.StackTrace) && session != null)
                {
                    session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                }
                // Returns 0 even after an unhandled exception, so a failed log copy never fails
                // the install itself.
                return 0;
            }
            finally
            {
                if (session != null)
                {
                    // Runs after either return path, so the end marker is logged even when an
                    // exception occurred.
                    session.Log("Ending Custom Action: CopyLogFile", MsiSession.InstallMessage.INFO);
                }
            }
        }

        /// <summary>
        /// Internal logic for copying the log file.
        /// </summary>
        /// <returns>0 for success, 1 for error.</returns>
        public int ExecuteInternal()
        {
            try
            {
                var sourceLogFileLocation = _session.GetProperty("MsiLogFileLocation");
                // Windows Installer folder properties end with a backslash, which is why no
                // separator is added before the relative path.
                var destinationLogFileLocation = _session.GetProperty("CommonAppDataFolder") + @"TelmeMex\Cloud Drive Mapper\Logs";
                // GetSetupType throws for an empty or unrecognised AI_BUILD_NAME. The catch below
                // then returns 1 before anything is copied.
                var setupType = GetSetupType(_session.GetProperty("AI_BUILD_NAME"));
                var installType = _session.GetProperty("INSTALL_MODE");
                _session.Log("MsiLogFileLocation: " + sourceLogFileLocation, MsiSession.InstallMessage.INFO);
                _session.Log("DestinationLogFileLocation: " + destinationLogFileLocation, MsiSession.InstallMessage.INFO);
                _session.Log("SetupType: " + setupType, MsiSession.InstallMessage.INFO);
                _session.Log("InstallType: " + installType, MsiSession.InstallMessage.INFO);

                if (string.IsNullOrWhiteSpace(sourceLogFileLocation))
                {
                    _session.Log("MsiLogFileLocation is null or empty. Cannot proceed with log file copy.", MsiSession.InstallMessage.INFO);
                    // Returned as is; Execute passes 1 through unchanged.
                    return 1;
                }

                // Ensure destination directory exists
                EnsureDirectoryExists(destinationLogFileLocation);

                // Create timestamp in the required format
                var timestamp = DateTime.Now.ToString("yyyyMMddTHHmmss");
                // Gives, for example, PRIVERIO_MSI_<INSTALL_MODE>_<timestamp>.log. The timestamp is
                // local time to the second, so two copies in the same second share a name and the
                // later one overwrites the first. An empty INSTALL_MODE leaves a double underscore
                // in the name.
                var destinationLogFileName = $"PRIVERIO_{setupType}_{installType}_{timestamp}.log";
                var destinationLogFilePath = Path.Combine(destinationLogFileLocation, destinationLogFileName);

                _session.Log($"Copying log file from '{sourceLogFileLocation}' to '{destinationLogFilePath}'", MsiSession.InstallMessage.INFO);

                CopyLogFile(sourceLogFileLocation, destinationLogFilePath);

                if (File.Exists(destinationLogFilePath))
                {
                    _session.Log("Log file successfully copied to '" + destinationLogFilePath + "'", MsiSession.InstallMessage.INFO);
                    return 0;
                }
                else
                {
                    _session.Log("Failed to copy log file to '" + destinationLogFilePath + "'", MsiSession.InstallMessage.INFO);
                    return 0;
                }
            }
            catch (Exception ex)
            {
                _session.Log("Unhandled exception in ExecuteInternal: " + ex.Message, MsiSession.InstallMessage.INFO);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                {
                    _session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
                }
                // Covers the directory creation, the path check and the copy, so any of them
                // failing returns 1.
                return 1;
            }
        }

        /// <summary>
        /// Ensures the destination directory exists. Creates it if necessary.
        /// </summary>
        /// <param name="destinationLogFileLocation">The destination directory path.</param>
        private void EnsureDirectoryExists(string destinationLogFileLocation)
        {
            if (!Directory.Exists(destinationLogFileLocation))
            {
                _session.Log("Creating destination directory: " + destinationLogFileLocation, MsiSession.InstallMessage.INFO);
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(destinationLogFileLocation);
            }
        }

        /// <summary>
        /// Copies the log file from source to destination with validation.
        /// </summary>
        /// <param name="sourcePath">The source file path.</param>
        /// <param name="destinationPath">The destination file path.</param>
        private void CopyLogFile(string sourcePath, string destinationPath)
        {
            // Validate file paths to prevent path traversal
            if (sourcePath.Contains("..") || destinationPath.Contains(".."))
            {
                // Rejects any ".." substring, including file names such as "a..b.log". The
                // ArgumentException ends up in the catch of ExecuteInternal, which returns 1.
                throw new ArgumentException("Invalid file path");
            }

            try
            {
                // Overwrites an existing file with the same name instead of failing.
                File.Copy(sourcePath, destinationPath, overwrite: true);
            }
            catch (FileNotFoundException)
            {
                _session.Log($"Source log file '{sourcePath}' not found. Copy failed.", MsiSession.InstallMessage.INFO);
                // Rethrown after logging, so ExecuteInternal still returns 1.
                throw;
            }
        }

        /// <summary>
        /// Determines the setup type (EXE or MSI) from build name.
        /// </summary>
        /// <param name="buildName">The build name.</param>
        /// <returns>The setup type string.</returns>
        public static string GetSetupType(string buildName)
        {
            if (string.IsNullOrWhiteSpace(buildName))
                throw new ArgumentException("Build name is null or empty");

            // Case-insensitive match, with "exe" checked first, so a name containing both "exe"
            // and "msi" maps to EXE. For example, "Build_MSI" gives "MSI".
            if (buildName.Contains("exe", StringComparison.OrdinalIgnoreCase))
                return "EXE";
            if (buildName.Contains("msi", StringComparison.OrdinalIgnoreCase))
                return "MSI";

            // Names containing neither substring throw rather than falling back to a default.
            throw new InvalidOperationException("Unknown build name format: " + buildName);
        }
    }
}
