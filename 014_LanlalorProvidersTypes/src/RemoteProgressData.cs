/*
 * Holds a process type with total and completed byte counts.
 */
namespace Lanlalor.Providers.Types
{
    public class RemoteProgressData
    {
        public ProcessType Type { get; set; }
        public long BytesTotal { get; set; }
        public long BytesDone { get; set; }
    }
}
