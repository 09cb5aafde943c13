/*
 * Wraps a single byte count for a drive's disk space.
 */
namespace Lanlalor.Providers.Types
{
    public class DiskFreespace
    {
        public ulong TotalBytes { get; set; }
    }
}
