/*
 * Formatting and arithmetic helpers for the upload status views: they turn a GrpcUploadSession's
 * byte and node counters into a progress percentage, completed and total byte counts and an
 * estimated time remaining, and render these as localized hover, queue and taskbar strings. Byte
 * counts are shown as unit strings through the Windows shell formatter. Both upload visibility
 * view models call these helpers on each progress update, and they share no state.
 */
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.ViewModel.Languages;
using WELTERIA.PRIVERIO.Logger;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PRIVERIO.Client.WPF.ViewModels.Functions
{
    public static class ShellMenuViewModelAppStatusFunctions
    {
        /// <summary>
        /// Windows shell formatter that writes a byte count into the supplied buffer as a size
        /// string with a unit; its return value is not checked by the caller.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        static extern int StrFormatByteSizeEx(ulong ull, uint flags, StringBuilder
          pszBuf, uint cchBuf);

        /// <summary>
        /// <para>Returns the upload visibility delay from the policy data in milliseconds as an integer.</para>
        /// <para>If policyService is null or no delay is set, then 0.</para>
        /// </summary>
        /// <param name="policyService"><see cref="IPolicyService"/></param>
        /// <returns></returns>
        public static int GetUploadVisibilityDelay(IPolicyService policyService)
        {
            // The policy stores the delay in seconds, so a value of 3 gives 3000 ms. A null
            // policyService short-circuits the whole expression to null, which ?? turns into 0.
            return policyService?.UIPolicy.PolicyData.Data.UploadVisibilityDelay * 1000 ?? 0;
        }

        public static string GetUploadVisibilityMinimalUploadingHoverText(ulong totalUploadCount)
        {
            return string.Format(Resource.UploadState_Minimal_Uploading, totalUploadCount);
        }
        public static string GetUploadVisibilityMinimalCompleteHoverText(int percent, ulong bytesSent, ulong bytesRemaining)
        {
            // The percent is written as given, while both byte counts pass through
            // GetByteConvertToUnit.
            return string.Format(Resource.UploadState_Minimal_Complete, percent, GetByteConvertToUnit(bytesSent), GetByteConvertToUnit(bytesRemaining));
        }
        public static string GetUploadVisibilityMinimalQueueHoverText(ulong pending)
        {
            return string.Format(Resource.UploadState_Minimal_Queued, pending);
        }

        public static string GetUploadVisibilityFullPendingText(ulong pendingFiles, ulong pendingBytes)
        {
            return string.Format(Resource.UploadState_Full_Pending, pendingFiles, GetByteConvertToUnit(pendingBytes));
        }

        public static string GetTaskbarIconDescriptionText(string completeText, string uploadText, string queueText)
        {
            // For example, completeText "50%", uploadText "2 files" and queueText "4 queued"
            // produce "50% 2 files | 4 queued".
            return $"{completeText} {uploadText} | {queueText}";
        }

        public static string GetUploadVisibilityFullTimeRemaningText(TimeSpan time)
        {
            // Anything under one minute is shown in seconds and everything else in whole minutes.
            // Casting to int truncates, so 45.9 s shows as 45 seconds and 150 s shows as 2
            // minutes.
            bool isSeconds = time.TotalSeconds < 60;

            string timeSpan = isSeconds
                ? Resource.UploadState_Time_Seconds
                : Resource.UploadState_Time_Minutes;

            int timeValue = isSeconds
                ? (int)time.TotalSeconds
                : (int)time.TotalMinutes;

            return string.Format(Resource.UploadState_Full_Time_Remaining, timeValue, timeSpan);
        }

        public static TimeSpan GetTimeRemaining(DomainModel.Helpers.GrpcUploadSession uploadSession, ILog log)
        {
            (ulong bytesCompleted, ulong bytesTotal) = GetBytesTotalCompleted(uploadSession);
            // The rate is cumulative uploaded bytes divided by 1,048,576, then divided by elapsed
            // seconds. For example, 52,428,800 bytes in 10,000 ms gives 50 / 10 = 5.0. With no
            // recorded upload time the rate is 0, which avoids dividing by zero.
            double avgUploadRateMbit = uploadSession.CumulativeUploadTimeMilliseconds > 0
                ? ((uploadSession.CumulativeUploadedBytes / 1048576.0) / (uploadSession.CumulativeUploadTimeMilliseconds / 1000.0))
                : 0;
            // Multiplying by 8 × 1024 × 1024 and then dividing by 8 reduces to multiplying by
            // 1,048,576, which converts the rate back to bytes per second.
            const ulong BitsInMegabit = 8 * 1024 * 1024;
            const ulong BitsInByte = 8;
            // Continuing the example: 5.0 * 8,388,608 / 8 = 5,242,880 bytes per second.
            double bytesPerSec = avgUploadRateMbit * BitsInMegabit / BitsInByte;
            ulong bytesLeft = bytesTotal - bytesCompleted;
            // When the rate is 0 (nothing uploaded yet), the estimate is 0 seconds rather than
            // infinity.
            double timeLeftSec = bytesPerSec > 0 ? (bytesLeft / bytesPerSec) : 0;

            log.WriteTrace($"GetTimeRemaining : avgUploadRateMbit {avgUploadRateMbit}, bytesPer {bytesPerSec}, remainingBytes {bytesLeft}, timeLeft {timeLeftSec}");

            return TimeSpan.FromSeconds(timeLeftSec);
        }

        public static string GetByteConvertToUnit(ulong bytes)
        {
            StringBuilder sb = new StringBuilder(32);
            // The buffer holds 32 characters, and its capacity is passed as the character count so
            // the native call cannot write past it. Flag value 2 is passed as it stands.
            StrFormatByteSizeEx(bytes, 2, sb, (uint)sb.Capacity);

            return sb.ToString();
        }


        /// <summary>
        /// Calculates the percentage of the progress for the file upload.
        /// </summary>
        /// <param name="uploadSession"></param>
        /// <returns></returns>
        public static int GetPercentProgress(DomainModel.Helpers.GrpcUploadSession uploadSession)
        {
            var fullbytes = uploadSession.CurrentPendingBytes;
            var fullskippedbytes = uploadSession.CumulativeSkippedBytes;
            var fullerrorbytes = uploadSession.CumulativeErrorBytes;
            var fulluploadedbytes = uploadSession.CumulativeActiveBytes;
            var fullcompletedbytes = uploadSession.CumulativeUploadedBytes;

            // The denominator counts every byte still in play (pending, active, skipped and
            // failed). The numerator counts bytes that are finished in any way (uploaded, skipped
            // or failed). For example, pending 600, active 200, skipped 100, error 100 and
            // uploaded 300 give 100 × 500 / 1000 = 50. Unsigned division truncates the result.
            var totalbytes = fullskippedbytes + fullerrorbytes + fullbytes + fulluploadedbytes;
            var uploaded = fullcompletedbytes + fullskippedbytes + fullerrorbytes;

            return (int)(totalbytes > 0
                ? 100 * uploaded / (totalbytes)
                : 0);
        }

        public static (ulong bytesCompleted, ulong bytesTotal) GetBytesTotalCompleted(DomainModel.Helpers.GrpcUploadSession uploadSession)
        {
            // These sums are the same as the numerator and denominator in GetPercentProgress, so
            // the byte text always matches the percentage.
            ulong completedBytes = uploadSession.CumulativeSkippedBytes + uploadSession.CumulativeErrorBytes + uploadSession.CumulativeUploadedBytes;
            ulong totalBytes = uploadSession.CumulativeActiveBytes + uploadSession.CurrentPendingBytes + uploadSession.CumulativeSkippedBytes + uploadSession.CumulativeErrorBytes;

            return (completedBytes, totalBytes);
        }
    }
}
