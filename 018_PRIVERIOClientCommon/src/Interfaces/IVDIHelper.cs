/*
 * Exposes a single read-only flag, IsVDIEnabled, for callers to query.
 */
namespace PRIVERIO.Client.Common.Interfaces
{
    public interface IVDIHelper
    {
        public bool IsVDIEnabled { get; }
    }
}
