/*
 * Callback receiving the total number of bytes processed so far.
 */
namespace Lanlalor.Providers.Types.Streams
{
    public delegate void ProgressHandler(long totalBytesProcessed);
}
