/*
 * Keeps one HAR file per execution session and appends entries to it in place. Initialize must run
 * first: it creates the folder and writes an empty HAR document. Each AddEntryAsync then splices
 * one serialized entry into the entries array by overwriting the file's closing characters. A
 * semaphore allows one append at a time, and a flag decides whether a comma separator is needed.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using BriteNex.Client.Constants;
using BriteNex.Client.Har.Models;
using BriteNex.Client.Options;
using Microsoft.Extensions.Options;

namespace BriteNex.Client.Har
{
    internal sealed class HarFileCaptureService : IHarFileCaptureService
    {
        private static readonly JsonSerializerOptions serializerOptions = new()
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };

        /// <summary>
        /// Appending only works while the file ends with exactly these characters. That holds as
        /// long as serialization stays unindented and the log comment stays null, which keeps
        /// entries as the last property.
        /// </summary>
        private const string ClosingSuffix = "]}}";
        private const string EntrySeparator = ",";

        private readonly IOptions<BifrostClientOptions> _options;
        private readonly SemaphoreSlim _semaphore;
        private bool _isFirstEntry;

        public HarFileCaptureService(IOptions<BifrostClientOptions> options)
        {
            _options = options;
            _semaphore = new SemaphoreSlim(1, 1);
            _isFirstEntry = true;
        }

        public string? FilePath { get; private set; }

        public void Initialize(Guid executionSessionId)
        {
            var harFolder = _options.Value.HarFileFolder;
            if (string.IsNullOrWhiteSpace(harFolder))
                throw new InvalidOperationException($"HarFileFolder must be set when {nameof(BifrostClientOptions.EnableHarFileCapturing)} is enabled.");

            Directory.CreateDirectory(harFolder);
            FilePath = Path.Combine(harFolder, HarConstants.GenerateHarFileName(executionSessionId, _options.Value.HarFileNamePrefix));

            // Writes compact JSON that ends in "entries":[]}}, because null properties are left
            // out.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(new HarFile(), serializerOptions));
        }

        public async Task AddEntryAsync(HarEntry entry, CancellationToken cancellationToken = default)
        {
            if (FilePath == null) throw new InvalidOperationException($"{nameof(Initialize)} must be called before {nameof(AddEntryAsync)}.");

            // Serialized before taking the lock, so only the file write itself is held up by other
            // appends.
            var entryJson = JsonSerializer.Serialize(entry, serializerOptions);

            await _semaphore.WaitAsync(cancellationToken);

            try
            {
                await using var stream = new FileStream(
                    FilePath,
                    FileMode.Open,
                    FileAccess.Write,
                    FileShare.Read);

                // Example: if the file ends in [{a}]}}, seeking back three characters and writing
                // ,{b}]}} gives [{a},{b}]}}. FileMode.Open does not truncate the file, and every
                // write ends with the suffix, so the file stays well formed.
                stream.Seek(-ClosingSuffix.Length, SeekOrigin.End);
                await using var writer = new StreamWriter(stream, new UTF8Encoding(false));

                if (!_isFirstEntry)
                    await writer.WriteAsync(EntrySeparator);

                await writer.WriteAsync(entryJson);
                await writer.WriteAsync(ClosingSuffix);

                _isFirstEntry = false;
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
