/*
 * Wraps a stream and routes every byte it moves through a StreamBandwidthLimiter, forwarding
 * capabilities, length, position, seeking and flushing unchanged. Reads book the count actually
 * read after the read; writes book the full count before writing. The synchronous overloads block
 * on the same limiter the asynchronous ones await, and disposing the wrapper disposes the wrapped
 * stream.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Types.Streams
{
    /// <summary>
    /// Wraps a stream and holds each read or write back until the bandwidth limiter allows the
    /// bytes it moved.
    /// </summary>
    public class ThrottledStream : Stream
    {
        private readonly Stream _parentStream;
        private readonly StreamBandwidthLimiter _bandwidthLimiter;

        public ThrottledStream(Stream parentStream, StreamBandwidthLimiter bandwidthLimiter)
        {
            _parentStream = parentStream;
            // A null limiter becomes one with a limit of 0, so the stream passes data through
            // unthrottled.
            _bandwidthLimiter = bandwidthLimiter ?? new StreamBandwidthLimiter(0);
        }

        public override bool CanRead => _parentStream.CanRead;
        public override bool CanSeek => _parentStream.CanSeek;
        public override bool CanWrite => _parentStream.CanWrite;
        public override long Length => _parentStream.Length;

        public override long Position
        {
            get => _parentStream.Position;
            set => _parentStream.Position = value;
        }

        public override void Flush() => _parentStream.Flush();

        public override long Seek(long offset, SeekOrigin origin) => _parentStream.Seek(offset, origin);

        public override void SetLength(long value) => _parentStream.SetLength(value);

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Reading first gives the real byte count; a 0-byte read at end of stream books
            // nothing, since the limiter returns at once for 0 bytes.
            var bytesRead = _parentStream.Read(buffer, offset, count);
            // Blocks the calling thread for the wait; with CancellationToken.None this wait cannot
            // be cancelled.
            _bandwidthLimiter.WaitForBudgetAsync(bytesRead, CancellationToken.None).GetAwaiter().GetResult();
            return bytesRead;
        }

        public override async ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default)
        {
            var bytesRead = await _parentStream.ReadAsync(buffer, cancellationToken);
            await _bandwidthLimiter.WaitForBudgetAsync(bytesRead, cancellationToken);
            return bytesRead;
        }

        /// <summary>
        /// Routed through the memory overload so both asynchronous read paths are throttled.
        /// </summary>
        public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
            => ReadAsync(buffer.AsMemory(offset, count), cancellationToken).AsTask();

        public override void Write(byte[] buffer, int offset, int count)
        {
            // The whole requested count is booked before any byte is written.
            _bandwidthLimiter.WaitForBudgetAsync(count, CancellationToken.None).GetAwaiter().GetResult();
            _parentStream.Write(buffer, offset, count);
        }

        public override async ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default)
        {
            await _bandwidthLimiter.WaitForBudgetAsync(buffer.Length, cancellationToken);
            await _parentStream.WriteAsync(buffer, cancellationToken);
        }

        public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
            => WriteAsync(buffer.AsMemory(offset, count), cancellationToken).AsTask();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The wrapper owns the wrapped stream and disposes it with itself.
                _parentStream.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
