/*
 * Marker exception; ProviderException maps it to ProviderError.NotFound.
 */
using System;

namespace Lanlalor.Providers.Types.Exceptions
{
    public class DownloadOutOfDateException : Exception
    {
    }
}
