/*
 * Shared constants for the notification process: the suffix of the shutdown event name, the codes
 * Main passes to Environment.Exit, and the keywords that begin lines on standard output or are
 * matched on standard input.
 */
namespace PRIVERIO.Client.NotificationProcess.Constants;

internal static class Constants
{
    public const string INSTANT_SHUTDOWN_EVENT = "InstantShutdownEvent";

    public static class ExitCodes
    {
        /// <summary>
        /// Only 0 means a normal exit; the failure codes run from 1000 to 1004.
        /// </summary>
        public const int PROCESS_EXIT_NORMAL = 0;
        public const int PROCESS_EXIT_WRONG_INPUT = 1000;
        public const int PROCESS_EXIT_GENERIC_ERROR = 1001;
        public const int PROCESS_EXIT_INSTANT_SHUTDOWN = 1002;
        public const int PROCESS_EXIT_REGISTRATION_ERROR = 1003;
        public const int PROCESS_EXIT_CHANNEL_CREATE_ERROR = 1004;
    }

    public static class Keywords
    {
        public const string NOTIFICATION = "NOTIFICATION";
        public const string STARTUP = "STARTUP";
        public const string INFO = "INFO";
        public const string STOP = "STOP";
    }
}
