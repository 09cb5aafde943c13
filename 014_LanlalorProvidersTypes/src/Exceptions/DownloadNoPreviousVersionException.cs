/*
 * Marker exception without data; only its type signals the condition.
 */
using System;

namespace Lanlalor.Providers.Types.Exceptions
{
    public class DownloadNoPreviousVersionException : Exception
    {
    }
}
