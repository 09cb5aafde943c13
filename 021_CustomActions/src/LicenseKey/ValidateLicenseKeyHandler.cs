/*
 * Checks the LICENSEKEY installer property and reports the outcome through the
 * LicenseValidationResponse property and the custom action's return code. The entry point opens a
 * session and logs a masked copy of the key. It then has the format checker pick a result and
 * writes that result's code back to the session. Each result pairs a response code with a success
 * flag, and only the flag decides the return value.
 */
using System;
using System.Text.RegularExpressions;

namespace CustomActions.LicenseKey
{
    public class ValidateLicenseKeyHandler
    {
        /// <summary>
        /// Returns 0 whenever the checker's result is flagged as success, which covers empty,
        /// legacy, malformed and valid keys alike. It returns 1 only after an exception.
        /// </summary>
        public static int ValidateLicenseKey(string msiHandle)
        {
            // Declared outside the try so the catch can log through it; it stays null if session
            // creation throws, and LogException tolerates that.
            IMsiSession session = null;

            try
            {
                session = MsiSessionFactory.CreateSession(msiHandle);

                session.Log("Starting Custom Action: Validate License Key", MsiSession.InstallMessage.INFO);

                string licenseKey = session.GetProperty("LICENSEKEY");
                session.Log($"License Key: {MaskLicenseKey(licenseKey)}", MsiSession.InstallMessage.INFO);

                // Proceed with license key validation
                LicenseValidationResult result = ValidateLicenseKeyFormat(session, licenseKey);
                // Set for every checker outcome, including Failure, whose code "1" is the same as
                // the empty-key code.
                session.SetProperty("LicenseValidationResponse", result.ResponseCode);
                session.Log("Ending Custom Action: Validate License Key", MsiSession.InstallMessage.INFO);

                return result.IsSuccess ? 0 : 1;
            }
            catch (Exception ex)
            {
                LogException(session, "Unhandled exception in ValidateLicenseKey", ex);
                return 1;
            }
        }

        /// <summary>
        /// "ABCDEFGH" becomes "****EFGH", a key of four or fewer characters such as "ABC" becomes
        /// "***", and null or empty gives an empty string.
        /// </summary>
        private static string MaskLicenseKey(string licenseKey)
        {
            if (string.IsNullOrEmpty(licenseKey))
                return string.Empty;

            return licenseKey.Length <= 4
                ? new string('*', licenseKey.Length)
                : new string('*', licenseKey.Length - 4) + licenseKey.Substring(licenseKey.Length - 4);
        }

        private static LicenseValidationResult ValidateLicenseKeyFormat(IMsiSession session, string licenseKey)
        {
            try
            {
                if (string.IsNullOrEmpty(licenseKey))
                {
                    session.Log("License key is empty.", MsiSession.InstallMessage.INFO);
                    return LicenseValidationResult.LicenseKeyEmpty();
                }

                // Must run before the alphanumeric test, because the hyphen would otherwise make
                // this key fail as an invalid format instead of being reported as legacy.
                if (licenseKey.StartsWith("SL-"))
                {
                    session.Log("Legacy license key detected.", MsiSession.InstallMessage.INFO);
                    return LicenseValidationResult.LegacyKeyDetected();
                }

                if (!IsLicenseKeyFormatValid(licenseKey))
                {
                    session.Log("Invalid license key format. Only alphanumeric characters are allowed.", MsiSession.InstallMessage.INFO);
                    return LicenseValidationResult.InvalidFormat();
                }

                // Only alphanumeric keys get here: 63 characters gives code "2", exactly 64 gives
                // legacy code "3", and 65 or more passes with "0".
                if (licenseKey.Length < 64)
                {
                    session.Log("License key is too short.", MsiSession.InstallMessage.INFO);
                    return LicenseValidationResult.InvalidFormat();
                }

                if (licenseKey.Length == 64)
                {
                    session.Log("Legacy license key detected.", MsiSession.InstallMessage.INFO);
                    return LicenseValidationResult.LegacyKeyDetected();
                }

                session.Log("License key format is valid.", MsiSession.InstallMessage.INFO);
                return LicenseValidationResult.Success();
            }
            catch (Exception ex)
            {
                LogException(session, "Error during license key validation", ex);
                return LicenseValidationResult.Failure();
            }
        }

        private static bool IsLicenseKeyFormatValid(string licenseKey)
        {
            var regex = new Regex("^[a-zA-Z0-9]+$", RegexOptions.Compiled);
            return regex.IsMatch(licenseKey);
        }

        private static void LogException(IMsiSession session, string message, Exception ex)
        {
            session?.Log($"{message}: {ex.Message}", MsiSession.InstallMessage.ERROR);

            if (!string.IsNullOrEmpty(ex.StackTrace) && session != null)
            {
                session.Log($"Stack trace: {ex.StackTrace}", MsiSession.InstallMessage.INFO);
            }
        }

        private class LicenseValidationResult
        {
            public string ResponseCode { get; }
            public bool IsSuccess { get; }

            private LicenseValidationResult(string responseCode, bool isSuccess)
            {
                ResponseCode = responseCode;
                IsSuccess = isSuccess;
            }

            /// <summary>
            /// Codes are "0" valid, "1" empty, "2" invalid format and "3" legacy, all flagged
            /// success; only Failure, which reuses "1", is flagged false.
            /// </summary>
            public static LicenseValidationResult Success() => new LicenseValidationResult("0", true);
            public static LicenseValidationResult LicenseKeyEmpty() => new LicenseValidationResult("1", true);
            public static LicenseValidationResult LegacyKeyDetected() => new LicenseValidationResult("3", true);
            public static LicenseValidationResult InvalidFormat() => new LicenseValidationResult("2", true);
            public static LicenseValidationResult Failure() => new LicenseValidationResult("1", false);
        }
    }
}
