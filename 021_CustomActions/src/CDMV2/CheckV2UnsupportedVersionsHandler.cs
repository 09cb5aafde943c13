/*
 * Fails the action when the CDMV2_UNSUPPORTED_VERSION property holds any non-blank value, logging
 * a message that names that value. Execute gets the session from the replaceable SessionFactory
 * and reads the property. ExecuteInternal then returns 1 after logging, or 0 when the property is
 * blank. Exceptions are logged through LogException, which tolerates a null session.
 */
using Microsoft.Win32;
using System;

namespace CustomActions.CDMV2
{
    /// <summary>
    /// MSI Action: CheckV2UnsupportedVersions
    /// </summary>
    public class CheckV2UnsupportedVersionsHandler
    {
        /// <summary>
        /// Static and settable, so a replacement affects every later Execute call in the process.
        /// </summary>
        public static Func<string, IMsiSession> SessionFactory { get; set; } =
            handle => new MsiSession(handle);

        public static int Execute(string msiHandle)
        {
            IMsiSession session = null!;

            try
            {
                session = SessionFactory(msiHandle);
                session.Log("Starting Custom Action: Check V2 Unsupported Versions", MsiSession.InstallMessage.INFO);
                // The value is only checked for blankness and quoted in the message. It is never
                // parsed or compared.
                var detectedVersion = session.GetProperty("CDMV2_UNSUPPORTED_VERSION");
                return ExecuteInternal(session, detectedVersion);
            }
            catch (Exception ex)
            {
                LogException(session, ex);
                return 1;
            }
        }

        /// <summary>
        /// Any non-blank value, even whitespace-padded text, gives 1. A null, empty or
        /// all-whitespace value gives 0.
        /// </summary>
        private static int ExecuteInternal(IMsiSession session, string detectedVersion)
        {
            if (!string.IsNullOrWhiteSpace(detectedVersion))
            {
                HandleUnsupportedVersion(session, detectedVersion);
                return 1;
            }
            else
            {
                session.Log("No unsupported V2 version detected.", MsiSession.InstallMessage.INFO);
            }
            return 0;
        }

        private static void HandleUnsupportedVersion(IMsiSession session, string detectedVersion)
        {
            // The detected value appears twice in the text, and the message is logged at INFO
            // rather than ERROR level.
            var message = $"Error: We have detected that you are currently running Cloud Drive Mapper {detectedVersion}. This version is not compatible with Cloud Drive Mapper V3. If you would like to run Cloud Drive Mapper V2 and V3 together, please remove {detectedVersion} and install Cloud Drive Mapper Legacy instead.";
            session.Log(message, MsiSession.InstallMessage.INFO);
        }

        /// <summary>
        /// Both log calls check for a null session, which happens when SessionFactory itself threw.
        /// </summary>
        private static void LogException(IMsiSession session, Exception ex)
        {
            if (session != null)
            {
                session.Log("Unhandled exception: " + ex.Message, MsiSession.InstallMessage.ERROR);
            }
            if (!string.IsNullOrEmpty(ex.StackTrace) && session != null)
            {
                session.Log("Stack trace: " + ex.StackTrace, MsiSession.InstallMessage.INFO);
            }
        }
    }
}
