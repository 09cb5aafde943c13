/*
 * Holds only the drive's total quota as an unsigned 64-bit value.
 */
namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class DriveQuota
    {
        public ulong Total { get; set; }
    }
}
