/*
 * Converts DateTimeOffset values to and from a compact invariant-culture text form.
 */
using System;
using System.Globalization;

namespace Lanlalor.Providers.Types
{
    public static class DateTimeHelpers
    {
        /// <summary>
        /// Writes the offset's own clock time, for example 07:05:09 becomes T070509, and drops both
        /// the offset and any fractional seconds.
        /// </summary>
        static public string DateTimeToISO(this DateTimeOffset dateTimeOffset)
        {
            return dateTimeOffset.ToString("yyyyMMddTHHmmss", CultureInfo.InvariantCulture);
        }

        public static DateTimeOffset ParseTimestamp(string timestamp)
        {
            return DateTimeOffset.Parse(timestamp, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
        }

        /// <summary>
        /// Inverse of DateTimeToISO; the result has DateTimeKind.Unspecified.
        /// </summary>
        public static DateTime ISOToDateTime(string timestamp)
        {
            return DateTime.ParseExact(timestamp, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture);
        }
    }
}
