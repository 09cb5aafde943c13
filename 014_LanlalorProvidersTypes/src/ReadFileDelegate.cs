/*
 * Callback reading readLength bytes from a local path, starting at a byte offset.
 */
namespace Lanlalor.Providers.Types
{
    public delegate LocalReadResponse ReadFileDelegate(CloudDriveContext cloudDriveContext, string path, ulong offset, uint readLength);
}
