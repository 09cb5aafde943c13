/*
 * Marker exception; ProviderException has no case for it, so it becomes UnknownError.
 */
using System;

namespace Lanlalor.Providers.Types.Exceptions
{
    public class DownloadSizeNotMatchedException : Exception
    {
    }
}
