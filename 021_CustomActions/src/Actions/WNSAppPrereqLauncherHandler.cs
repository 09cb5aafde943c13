/*
 * Runs a prerequisite handler executable from a Windows Installer custom action and reports
 * success as 0 or failure as 1. Execute turns a raw MSI handle into a session and a
 * ProcessFactory, then hands both to ExecuteInternal. ExecuteInternal parses CustomActionData into
 * key=value pairs and picks out the executable path and MSIXPATH. It then runs the executable with
 * the quoted MSIXPATH as its only argument and copies each stdout and stderr line into the
 * installer log. ExecuteInternal takes its session and factory as parameters, so a test can call
 * it with substitutes.
 */
using System.Diagnostics;

namespace CustomActions.Actions
{
    public class WNSAppPrereqLauncherHandler
    {
        private readonly IProcessFactory _processFactory;

        public WNSAppPrereqLauncherHandler(IProcessFactory processFactory)
        {
            _processFactory = processFactory ?? throw new ArgumentNullException(nameof(processFactory));
        }

        /// <summary>
        /// ExecuteInternal catches its own exceptions, so this outer catch mostly sees failures
        /// from creating the session or the factory.
        /// </summary>
        public static int Execute(string msiHandle)
        {
            IMsiSession session = null;

            try
            {
                session = MsiSessionFactory.CreateSession(msiHandle);
                var processFactory = new ProcessFactory();

                return ExecuteInternal(session, processFactory);
            }
            catch (Exception ex)
            {
                // If CreateSession threw, session is still null, so nothing is logged and only 1
                // comes back.
                if (session != null)
                {
                    session.Log($"Unhandled exception: {ex.Message}", MsiSession.InstallMessage.INFO);
                }
                if (!string.IsNullOrEmpty(ex.StackTrace) && session != null)
                {
                    session.Log($"Stack trace: {ex.StackTrace}", MsiSession.InstallMessage.INFO);
                }
                return 1;
            }
        }
        
        public static int ExecuteInternal(IMsiSession session, IProcessFactory processFactory)
        {
            try
            {
                session.Log("Starting Custom Action: WNSAppPrereqHandler Launcher", MsiSession.InstallMessage.INFO);
 
                // In a deferred custom action, the values come in through the CustomActionData
                // property and not through the individual properties.
                string customActionData = session.GetProperty("CustomActionData");
                session.Log($"CustomActionData received: {customActionData}", MsiSession.InstallMessage.INFO);
 
                if (string.IsNullOrWhiteSpace(customActionData))
                {
                    session.Log("CustomActionData is missing or empty.", MsiSession.InstallMessage.INFO);
                    return 1;
                }
 
                // Parsing example: "PROCESSPATH=C:\Tools\h.exe;;MSIXPATH=C:\Pkg\;junk" gives two
                // entries. The empty segment is dropped, "junk" has no '=' and is dropped, and
                // splitting only at the first '=' lets a value contain '='. A repeated key makes
                // ToDictionary throw, and the catch below turns that into 1.
                var parameters = customActionData.Split(
                        new[] { ';' },
                        StringSplitOptions.RemoveEmptyEntries
                    )
                    .Select(part => part.Split(new[] { '=' }, 2))
                    .Where(pair => pair.Length == 2)
                    .ToDictionary(
                        pair => pair[0].Trim(),
                        pair => pair[1].Trim()
                    );
 
                // Extract and clean the path
                string executablesPath = parameters.ContainsKey("PROCESSPATH") 
                    ? parameters["PROCESSPATH"].Split('|')[0].TrimEnd('\\') 
                    : parameters.ContainsKey("AI_WNSAppPrereqHANDLER.EXE") 
                        ? parameters["AI_WNSAppPrereqHANDLER.EXE"].Split('|')[0].TrimEnd('\\') 
                        : null;
                
                // Like the executable path above, where PROCESSPATH wins over
                // AI_WNSAppPrereqHANDLER.EXE, only the text before the first '|' is kept and
                // trailing backslashes are removed. For example, "C:\Pkg\|x" becomes "C:\Pkg".
                // Removing the backslash also stops it from escaping the closing quote that is
                // added below.
                string msixpath = parameters.ContainsKey("MSIXPATH") 
                    ? parameters["MSIXPATH"].Split('|')[0].TrimEnd('\\') 
                    : null;
 
                session.Log($"WNSAppPrereqHandler Path: {executablesPath}", MsiSession.InstallMessage.INFO);
                session.Log($"MSIXPATH: {msixpath}", MsiSession.InstallMessage.INFO);
 
                // Validate the path
                if (string.IsNullOrWhiteSpace(executablesPath))
                {
                    // A key that is present can still end up empty after cleanup, as "|x" or "\"
                    // do, and that case fails here too.
                    session.Log($"WNSAppPrereqHandler executable not provided or invalid: {executablesPath}", MsiSession.InstallMessage.INFO);
                    return 1;
                }

                // Check if MSIXPATH exists in CustomActionData
                if (string.IsNullOrWhiteSpace(msixpath))
                {
                    // This is checked only after the executable, so the log shows only the first
                    // missing value.
                    session.Log("MSIXPATH not provided in CustomActionData. Expected MSIXPATH=[win10x64_Dir]", MsiSession.InstallMessage.INFO);
                    return 1;
                }
                
                // Build command line arguments - surround MSIXPATH with quotes
                string quotedInstallPath = $"\"{msixpath}\"";
                
                // The quotes keep a path with spaces together as a single argument.
                var arguments = $"{quotedInstallPath}";
                
                session.Log($"Executing: {executablesPath} {arguments}", MsiSession.InstallMessage.INFO);
 
                // Create and execute the process
                var proc = processFactory.CreateProcess(executablesPath, arguments);
                
                // The handlers are attached before the reads start so that no line is lost. Null
                // Data marks the end of a stream, and both null and empty lines are skipped.
                proc.OutputDataReceived += (sender, e) => { if (!string.IsNullOrEmpty(e.Data)) session.Log("[STDOUT] " + e.Data, MsiSession.InstallMessage.INFO); };
                proc.ErrorDataReceived += (sender, e) => { if (!string.IsNullOrEmpty(e.Data)) session.Log("[STDERR] " + e.Data, MsiSession.InstallMessage.INFO); };
                
                // The order matters: the asynchronous reads can begin only after Start, and
                // ExitCode is read only after WaitForExit has returned.
                proc.Start();
                proc.BeginOutputReadLine();
                proc.BeginErrorReadLine();
                proc.WaitForExit();

                // Any nonzero code, such as 2 or -1, is reported to the installer as 1.
                session.Log($"WNSAppPrereqHandler.exe exited with code: {proc.ExitCode}", MsiSession.InstallMessage.INFO);
 
                // Handle exit codes appropriately
                return proc.ExitCode != 0 ? 1 : 0;
 
            }
            catch (Exception ex)
            {
                // This catches failures in parsing, in CreateProcess, or in Start, logs them, and
                // returns 1.
                session?.Log($"Unhandled exception in WNSAppPrereqHandler Launcher: {ex.Message}", MsiSession.InstallMessage.INFO);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                    session?.Log($"Stack trace: {ex.StackTrace}", MsiSession.InstallMessage.INFO);
                return 1;
            }
        }
    }
}
