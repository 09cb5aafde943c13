using System.Runtime.InteropServices;
using System.Security.Principal;
using WELTERIA.PRIVERIO.Authentication.Models;
using WELTERIA.PRIVERIO.Logger;

namespace WELTERIA.PRIVERIO.Authentication.Helpers
{
    /// <summary>
    /// Works out how the process runs: elevated or not, as the user logged on to the session or not,
    /// and whether it may interact with the user.
    /// </summary>
    public class ApplicationRunStateDetector
    {
        private const int WTS_CURRENT_SESSION = -1;
        private const int WTSUserName = 5;
        private const int WTSDomainName = 7;

        private readonly ILog _log;

        public ApplicationRunStateDetector(ILog log)
        {
            _log = log;
        }

        /// <summary>
        /// When the state cannot be read, the process counts as not running as the session user, so
        /// nothing that needs the user's own session (the WAM broker) is used.
        /// </summary>
        public ApplicationRunState GetRunState()
        {
            var runState = new ApplicationRunState
            {
                IsRunningInteractively = Environment.UserInteractive
            };

            try
            {
                using var identity = WindowsIdentity.GetCurrent();
                runState.CurrentUsername = identity.Name;
                // With UAC an administrator's token is filtered until elevated, so the role is only
                // held by an elevated process.
                runState.IsElevated = new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                runState.LoggedInUsername = GetSessionUsername();
                runState.IsRunningAsSameUser = !runState.IsElevated ||
                                               string.Equals(runState.CurrentUsername, runState.LoggedInUsername, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                _log?.WriteWarning($"Unable to detect the application run state: {ex.Message}");
            }

            _log?.WriteDebug($"Run state: elevated={runState.IsElevated}, sameUser={runState.IsRunningAsSameUser}, interactive={runState.IsRunningInteractively}, user='{runState.CurrentUsername}', session user='{runState.LoggedInUsername}'");
            return runState;
        }

        /// <summary>
        /// The user logged on to this process's session, as DOMAIN\user.
        /// </summary>
        private static string GetSessionUsername()
        {
            var user = QuerySessionString(WTSUserName);
            if (string.IsNullOrEmpty(user))
            {
                return null;
            }

            var domain = QuerySessionString(WTSDomainName);
            return string.IsNullOrEmpty(domain) ? user : $"{domain}\\{user}";
        }

        private static string QuerySessionString(int infoClass)
        {
            if (!WTSQuerySessionInformation(IntPtr.Zero, WTS_CURRENT_SESSION, infoClass, out var buffer, out _))
            {
                return null;
            }

            try
            {
                return Marshal.PtrToStringUni(buffer);
            }
            finally
            {
                WTSFreeMemory(buffer);
            }
        }

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, int wtsInfoClass, out IntPtr ppBuffer, out int pBytesReturned);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr pMemory);
    }
}
