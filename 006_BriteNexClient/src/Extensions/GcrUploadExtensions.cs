/*
 * Uploads a local file to the GCR API in fixed-size chunks, either as a new GCR or as a new
 * version of an existing one. The whole file is read into a MemoryStream and the chunk count is
 * derived from its length. Each chunk is copied into its own buffer and wrapped in an in-memory
 * IFormFile, then posted with a 1-based ChunkId and an IsLastChunk flag; the response to the last
 * chunk is returned. GcrFormFile hands out ReferenceReadStream views that expose a slice of a base
 * stream without copying it.
 */
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Tenancies;
using Renrolor.Platform.Exceptions.Client.BadRequest;
using Renrolor.Platform.Exceptions.Models;
using Microsoft.AspNetCore.Http;

namespace BriteNex.Client.Extensions;

public static class GcrUploadExtensions
{
    /// <summary>
    /// Chunk size in bytes; every chunk except the last is exactly this long.
    /// </summary>
    private const long DefaultChunkCharacters = Constants.FileSizes.TwoMb;

    /// <summary>
    /// Minimal IFormFile over a window of a base stream, with its headers held in its own
    /// dictionary.
    /// </summary>
    private class GcrFormFile : IFormFile
    {
        private readonly Stream _baseStream;
        private readonly long _baseStreamOffset;
        private const int DefaultBufferSize = 81920;

        public GcrFormFile(Stream baseStream, long baseStreamOffset, long length, string name, string fileName)
        {
            _baseStream = baseStream;
            _baseStreamOffset = baseStreamOffset;
            Headers = new HeaderDictionary();
            Length = length;
            Name = name;
            FileName = fileName;
        }

        public string ContentDisposition => Headers["Content-Disposition"].ToString();

        /// <summary>
        /// Content-Type lives in Headers, so it must be set after Headers is assigned; an
        /// initializer that assigned Headers later would drop it.
        /// </summary>
        public string? ContentType
        {
            get => Headers["Content-Type"];
            init => Headers["Content-Type"] = value;
        }

        public IHeaderDictionary Headers { get; init; }

        public long Length { get; }

        public string Name { get; }

        public string FileName { get; }

        /// <summary>
        /// Each call returns a new view positioned at the window start. Views share the base
        /// stream, so if one view moves it, the other view throws InvalidOperationException on its
        /// next read.
        /// </summary>
        public Stream OpenReadStream()
        {
            return new ReferenceReadStream(_baseStream, _baseStreamOffset, Length);
        }

        public void CopyTo(Stream target)
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            using (var readStream = OpenReadStream())
            {
                readStream.CopyTo(target, DefaultBufferSize);
            }
        }

        public async Task CopyToAsync(Stream target, CancellationToken cancellationToken = default)
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            var readStream = OpenReadStream();
            await using (readStream)
            {
                await readStream.CopyToAsync(target, DefaultBufferSize, cancellationToken);
            }
        }
    }

    /// <summary>
    /// Read-only window of length bytes that starts at offset in an inner stream. Position is
    /// relative to the window, and the constructor seeks the inner stream to the window start, so
    /// the inner stream must allow setting Position.
    /// </summary>
    private class ReferenceReadStream : Stream
    {
        private readonly Stream _inner;
        private readonly long _innerOffset;
        private readonly long _length;
        private long _position;
        private bool _disposed;

        public ReferenceReadStream(Stream inner, long offset, long length)
        {
            _inner = inner ?? throw new ArgumentNullException(nameof(inner));
            _innerOffset = offset;
            _length = length;
            _inner.Position = offset;
        }

        public override bool CanRead => true;

        public override bool CanSeek => _inner.CanSeek;

        public override bool CanWrite => false;

        public override long Length => _length;

        public override long Position
        {
            get => _position;
            set
            {
                ThrowIfDisposed();
                if (value < 0 || value > Length)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, $"The Position must be within the length of the Stream: {Length}");
                }
                // VerifyPosition checks that the inner stream still sits where this view last left
                // it before moving it.
                VerifyPosition();
                _position = value;
                _inner.Position = _innerOffset + _position;
            }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            if (origin == SeekOrigin.Begin)
            {
                Position = offset;
            }
            else if (origin == SeekOrigin.End)
            {
                // Offsets from End are normally negative; for example, Length 10 with offset -3
                // lands at Position 7.
                Position = Length + offset;
            }
            else
            {
                Position = Position + offset;
            }
            return Position;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            ThrowIfDisposed();
            VerifyPosition();
            // Caps each read at the bytes left in the window. With length 10 at position 8, a
            // request for 5 reads at most 2 bytes, and later reads return 0.
            var maxCount = Math.Min(count, _length - _position);
            var read = _inner.Read(buffer, offset, (int)maxCount);
            _position += read;
            return read;
        }

        public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            ThrowIfDisposed();
            VerifyPosition();
            var maxCount = Math.Min(count, _length - _position);
            var read = await _inner.ReadAsync(buffer, offset, (int)maxCount, cancellationToken);
            _position += read;
            return read;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Flush()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Disposing only marks this view; the inner stream stays open for its owner.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _disposed = true;
            }
        }

        /// <summary>
        /// Throws if anything else moved the inner stream, because reads would otherwise return
        /// bytes from an unexpected place.
        /// </summary>
        private void VerifyPosition()
        {
            if (_inner.Position != _innerOffset + _position)
            {
                throw new InvalidOperationException("The inner stream position has changed unexpectedly.");
            }
        }

        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(ReferenceReadStream));
            }
        }
    }

    public static async Task<GcrMetadata> UploadGcrContentAsync(this ITenanciesTenancyIdGcrsNodeRequestBinder builder, string filePath, GcrsTenanciesPostRequest request, Action<IRequestSender>? action = null)
    {
        var (fileName, dataBuffer, totalChunks) = await GetFileMetadataAsync(filePath);

        // Chunks must be sent in order, because CalculateFileBuffer reads from the shared stream's
        // current position rather than seeking to i times the chunk size.
        for (int i = 0; i < totalChunks; i++)
        {
            request.ChunkId = i + 1;
            request.IsLastChunk = request.ChunkId == totalChunks;

            request.Content = await CreateFromFileRequestAsync(i, fileName, dataBuffer);

            var filePostRequestSender = builder.Post(request);

            if (action != null) action(filePostRequestSender);

            var result = await filePostRequestSender.ExecuteAsync(CancellationToken.None);

            // The server response to the final chunk is the result; earlier responses only supply
            // the GCR Id.
            if (request.IsLastChunk == true)
                return result;

            // The Id returned for the first chunk ties later chunks to the same GCR; a GcrId
            // supplied by the caller is kept.
            request.GcrId ??= result.Id;
        }

        // Reached only for an empty file, because totalChunks is then zero and the loop never
        // runs.
        throw new LanlalorBadRequestException(new ProblemDetails { Detail = "Unable to process the request" });
    }

    public static async Task<GcrVersion> UploadGcrContentAsync(this ITenanciesTenancyIdGcrsGcrIdVersionsNodeRequestBinder builder, string filePath, GcrVersionsPostRequest request, Action<IRequestSender>? action = null)
    {
        var (fileName, dataBuffer, totalChunks) = await GetFileMetadataAsync(filePath);

        for (int i = 0; i < totalChunks; i++)
        {
            request.ChunkId = i + 1;
            request.IsLastChunk = request.ChunkId == totalChunks;
            
            request.Content = await CreateFromFileRequestAsync(i, fileName, dataBuffer);

            var filePostRequestSender = builder.Post(request);

            if (action != null) action(filePostRequestSender);

            var result = await filePostRequestSender.ExecuteAsync(CancellationToken.None);

            // IsLastChunk is nullable, so both HasValue and the value are checked.
            if (request.IsLastChunk.HasValue && request.IsLastChunk.Value)
                return result;
        }

        // As above, an empty file yields zero chunks and ends here.
        throw new LanlalorBadRequestException(new ProblemDetails { Detail = "Unable to process the request" });
    }

    private static async Task<(string fileName, MemoryStream dataBuffer, int totalChunks)> GetFileMetadataAsync(string filePath)
    {
        // Rejects missing files, and any path containing "..", with the same file-not-exists
        // error.
        if (!File.Exists(filePath) || filePath.Contains(".."))
            throw new InvalidOperationException(Constants.Errors.FileNotExists);

        var fileContent = await File.ReadAllBytesAsync(filePath);

        var fileName = Path.GetFileName(filePath);
        var memoryStream = new MemoryStream(fileContent);

        var totalChunks = CalculateTotalChunks(memoryStream);
        return (fileName, memoryStream, totalChunks);
    }

    private static async Task<IFormFile> CreateFromFileRequestAsync(int i, string name, MemoryStream stream)
    {
        var buffer = await CalculateFileBuffer(i, stream);
        var dataBuffer = new MemoryStream(buffer);

        return new GcrFormFile(dataBuffer, 0, dataBuffer.Length, "Content", name)
        {
            Headers = new HeaderDictionary(),
            ContentType = "application/octet-stream"
        };
    }

    private static async Task<byte[]> CalculateFileBuffer(int i, MemoryStream stream)
    {
        // The chunk start is used only to size the last chunk. For example, with chunk size C and
        // length 2C+5, chunk index 2 gets 5 bytes.
        var remainingDataPosition = i * DefaultChunkCharacters;
        var count = (int)Math.Min(stream.Length - remainingDataPosition, DefaultChunkCharacters);

        var buffer = new byte[count];
        // Reads from the stream's current position, which advances by one chunk per call.
        await stream.ReadExactlyAsync(buffer, 0, buffer.Length);
        return buffer;
    }

    private static int CalculateTotalChunks(MemoryStream stream)
    {
        // Ceiling division: length 2C gives 2 chunks, 2C+1 gives 3, and 0 gives 0.
        var totalChunks = (int)(stream.Length / DefaultChunkCharacters);

        if (stream.Length % DefaultChunkCharacters != 0)
            totalChunks++;

        return totalChunks;
    }
}
