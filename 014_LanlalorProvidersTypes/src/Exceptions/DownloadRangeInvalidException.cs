/*
 * Marker exception; ProviderException maps it to ProviderError.NotSupported.
 */
using System;

namespace Lanlalor.Providers.Types.Exceptions
{
    public class DownloadRangeInvalidException : Exception
    {
    }
}
