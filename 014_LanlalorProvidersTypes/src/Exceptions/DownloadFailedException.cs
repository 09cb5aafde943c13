/*
 * Wraps a download failure with the number of bytes read before it; the null message lets
 * Exception supply its default text.
 */
using System;

namespace Lanlalor.Providers.Types.Exceptions
{
    public class DownloadFailedException : Exception
    {
        public long TotalBytesRead { get; }

        public DownloadFailedException(long totalBytesRead, Exception innerException) : base(null, innerException)
        {
            TotalBytesRead = totalBytesRead;
        }
    }
}
