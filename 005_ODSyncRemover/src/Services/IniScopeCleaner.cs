using System.Text;

using WELTERIA.PRIVERIO.Logger;

using ODSyncRemover.Helpers;
using ODSyncRemover.Interfaces;
using ODSyncRemover.Models;

namespace ODSyncRemover.Services
{
	/// <summary>
	/// Operates on OneDrive "account" INI files, which contain per-library scope entries.
	/// All disk access goes through <see cref="IFileSystem"/> and all timing goes through <see cref="ISystemClock"/>/<see cref="IDelayer"/> so the full flow
	/// can be tested without touching the real file system or sleeping.
	///
	/// The cleaner uses a wait-for-quiet + re-read + verify retry strategy to survive the window where the OneDrive client is still writing the file.
	/// </summary>
	internal sealed class IniScopeCleaner : IIniScopeCleaner
	{
		/// <summary>Max read/write/verify attempts.</summary>
		private const int IniIoMaxAttempts = 5;
		/// <summary>Delay between retry attempts.</summary>
		private static readonly TimeSpan IniIoRetryDelay = TimeSpan.FromMilliseconds(600);

		private readonly IFileSystem _fileSystem;
		private readonly ISystemClock _clock;
		private readonly IDelayer _delayer;
		private readonly ILog _log;

		public IniScopeCleaner(IFileSystem fileSystem, ISystemClock clock, IDelayer delayer, ILog log)
		{
			_fileSystem = fileSystem;
			_clock = clock;
			_delayer = delayer;
			_log = log;
		}

		/// <inheritdoc />
		public string? TryResolveMountPointFromAccountIni(string iniPath, string scopeIdSeq)
		{
			// Read failure gives null rather than an exception for the lookup path.
			if (!TryReadIniWithRetry(iniPath, out var text, out _, out _))
				return null;

			return IniLineParser.ResolveMountPointFromIniText(text!, scopeIdSeq);
		}

		/// <inheritdoc />
		public bool RemoveLibraryScopes(string iniPath, IReadOnlyList<ExcludedSiteInfo> sites, bool doDelete)
		{
			if (sites.Count == 0)
				return true; // Nothing to do.

			if (!_fileSystem.FileExists(iniPath))
			{
				_log.WriteWarning("OneDrive account INI file not found: {0}", null, nameof(RemoveLibraryScopes), iniPath);
				return false;
			}

			// Wait for the file to settle, re-read, verify removals, and retry up to 5 times with 600 ms gaps for I/O races.
			WaitForFileQuiet(iniPath, TimeSpan.FromMilliseconds(800), TimeSpan.FromSeconds(10));

			// Pre-compute the exact scope ids and the GUID prefixes we're about to scan for.
			var exactIdsBySite = sites.ToDictionary(s => s, s => s.ScopeIdSeq);
			// Computed once outside the retry loop because scope ids do not change between passes.
			var guidPrefixBySite = sites.ToDictionary(s => s, s => IniLineParser.ComputeGuidPrefix(s.ScopeIdSeq));

			for (int attemptIndex = 1; attemptIndex <= IniIoMaxAttempts; attemptIndex++)
			{
				if (!TryReadIniWithRetry(iniPath, out var text, out var encoding, out var lastWriteUtc))
					return false;

				// The file's own line ending is kept for the rewrite; a file with any CRLF is
				// rejoined entirely with CRLF, so mixed endings become uniform.
				var lineEnding = text!.Contains("\r\n", StringComparison.Ordinal) ? "\r\n" : "\n";
				// Split on both separators so lone LF lines in a CRLF file still become separate
				// entries; a trailing newline yields a final empty element that the rejoin turns
				// back into the trailing newline.
				var lines      = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).ToList();

				// Guard: If the INI doesn't look structurally sane, we're probably reading bytes from a file that's mid-write or was corrupted.
				if (!IniLineParser.IsStructurallySane(lines))
				{
					if (attemptIndex < IniIoMaxAttempts)
					{
						_log.WriteWarning("Read of {0} on pass {1}/{2} not structurally sane (encoding={3}, chars={4}). Retrying in {5}ms.",
							null, nameof(RemoveLibraryScopes), iniPath, attemptIndex, IniIoMaxAttempts, encoding.WebName, text.Length, IniIoRetryDelay.TotalMilliseconds);
						_delayer.Sleep(IniIoRetryDelay);
						continue;
					}

					_log.WriteError("Read of {0} never produced recognizable content after {1} attempt(s). Treating INI cleanup as FAILED.", null, nameof(RemoveLibraryScopes), iniPath, IniIoMaxAttempts);
					return false;
				}

				// A set, because one line can match several sites and must be removed only once;
				// indices refer to this pass's lines and are not valid after a re-read.
				var linesToRemove = new HashSet<int>();
				foreach (var site in sites)
				{
					string exactId  = exactIdsBySite[site];
					string guidPrefix = guidPrefixBySite[site];
					
					for (int i = 0; i < lines.Count; i++)
					{
						string line = lines[i];
						if (!IniLineParser.IsRemovableLine(line, exactId, guidPrefix))
							continue;

						_log.WriteInfo("Found entry for site {0} (scope '{1}') at line {2}: {3}",
							null, nameof(RemoveLibraryScopes), site.WebUrl, exactId, i, line.Length > 40 ? line.Substring(0, 40) + "..." : line);
						linesToRemove.Add(i);
					}
				}

				// Finding nothing may mean a partial read, so each pass re-reads after a delay;
				// only after the fifth empty pass is the file taken as already clean and reported
				// as success.
				if (linesToRemove.Count == 0)
				{
					if (attemptIndex < IniIoMaxAttempts)
					{
						_log.WriteWarning("No target entries found in {0} on pass {1}/{2} (lastWriteUtc={3:o}). Re-reading...",
							null, nameof(RemoveLibraryScopes), iniPath, attemptIndex, IniIoMaxAttempts, lastWriteUtc);
						_delayer.Sleep(IniIoRetryDelay);
						continue;
					}

					// Exhausted all attempts: assume already clean.
					_log.WriteWarning("No libraryScope/libraryFolder/Subscription entries found in {0} after {1} attempt(s). Assuming already clean.", null, nameof(RemoveLibraryScopes), iniPath, IniIoMaxAttempts);
					return true;
				}

				// Report-only mode returns after the first pass that finds entries and never
				// writes or verifies.
				if (!doDelete)
				{
					_log.WriteInfo("(read-only) Would remove {0} entry(ies) across {1} site(s) from {2}", null, nameof(RemoveLibraryScopes), linesToRemove.Count, sites.Count, iniPath);
					return true;
				}

				// Single write path: recombine and write back, preserving the encoding the file was decoded with.
				var cleaned = string.Join(lineEnding, lines.Where((_, index) => !linesToRemove.Contains(index)));

				if (!TryWriteIniWithRetry(iniPath, cleaned, encoding))
					return false;

				_log.WriteInfo("Successfully removed {0} entry(ies) across {1} site(s) from {2}", null, nameof(RemoveLibraryScopes), linesToRemove.Count, sites.Count, iniPath);

				// Verify: Re-read to confirm the entries are no longer present. If they reappeared and we still have retries left, go around again.
				// If we're past the last attempt, report failure.
				if (!TryReadIniWithRetry(iniPath, out var verifyText, out _, out _))
				{
					// Couldn't re-read for verification: treat write as success but warn.
					_log.WriteWarning("Could not re-read {0} to verify removal. Assuming success based on write.", null, nameof(RemoveLibraryScopes), iniPath);
					return true;
				}

				// Verification matches only the exact scope id with a space on both sides; lines
				// that were removed by GUID prefix alone are not checked here, so a pass can
				// report success while such lines were written back.
				var stillPresent = sites.Where(s => verifyText!.Contains(" " + exactIdsBySite[s] + " ", StringComparison.Ordinal)).ToList();

				if (stillPresent.Count == 0)
				{
					_log.WriteInfo("Verified {0} no longer contains targeted entries.", null, nameof(RemoveLibraryScopes), iniPath);
					return true;
				}

				// When entries reappear the outer loop starts over with a fresh read, so the worst
				// case is five write-and-verify rounds, each of whose reads can itself retry five
				// times.
				if (attemptIndex < IniIoMaxAttempts)
				{
					_log.WriteWarning("{0} entry(ies) reappeared in {1}; retrying removal (pass {2}/{3}).",
						null, nameof(RemoveLibraryScopes), stillPresent.Count, iniPath, attemptIndex + 1, IniIoMaxAttempts);
					_delayer.Sleep(IniIoRetryDelay);
					continue;
				}

				_log.WriteError("{0} entry(ies) still present in {1} after {2} removal attempt(s). Sites: {3}",
					null, nameof(RemoveLibraryScopes), stillPresent.Count, iniPath, IniIoMaxAttempts, string.Join(", ", stillPresent.Select(s => s.WebUrl)));
				return false;
			}

			// Every pass either continues or returns, so the loop only ends through the final
			// pass's returns.
			return false; // unreachable in practice, but the C# flow analysis needs it.
		}

		/// <summary>
		/// Up to 5 attempts spaced 600 ms apart. On the last attempt the exception filters are
		/// false, so an IO or access error propagates to the caller instead of returning false;
		/// returning false is reached only if no exception is left to propagate.
		/// </summary>
		private bool TryReadIniWithRetry(string path, out string? text, out Encoding encoding, out DateTime lastWriteUtc)
		{
			text = null;
			// Callers must check the result before using encoding; it is null when false is
			// returned.
			encoding = null!;
			lastWriteUtc = default;

			for (int attempt = 1; attempt <= IniIoMaxAttempts; attempt++)
			{
				try
				{
					var bytes = _fileSystem.ReadAllBytes(path);
					// The timestamp is taken after the bytes are read, so it may describe a later
					// write than the content.
					lastWriteUtc = _fileSystem.GetLastWriteTimeUtc(path);
					(text, encoding) = IniTextDecoder.DecodeIniBytes(bytes);
					_log.WriteInfo("Read {0} ({1} bytes, encoding={2}, lastWriteUtc={3:o}, attempt {4}/{5}). First bytes: {6}",
						null, nameof(TryReadIniWithRetry), path, bytes.Length, encoding.WebName, lastWriteUtc, attempt, IniIoMaxAttempts, IniTextDecoder.HexPreview(bytes, 64));

					// Warn (non-fatal) if the decoded text contains suspicious characters.
					WarnIfIniLooksCorrupted(path, text);
					return true;
				}
				catch (IOException ex) when (attempt < IniIoMaxAttempts)
				{
					_log.WriteDebug("Transient I/O error reading {0} on attempt {1}/{2}: {3}. Retrying in {4}ms...",
						null, nameof(TryReadIniWithRetry), path, attempt, IniIoMaxAttempts, ex.Message, IniIoRetryDelay.TotalMilliseconds);
					_delayer.Sleep(IniIoRetryDelay);
				}
				catch (UnauthorizedAccessException ex) when (attempt < IniIoMaxAttempts)
				{
					_log.WriteDebug("Access denied reading {0} on attempt {1}/{2}: {3}. Retrying in {4}ms...",
						null, nameof(TryReadIniWithRetry), path, attempt, IniIoMaxAttempts, ex.Message, IniIoRetryDelay.TotalMilliseconds);
					_delayer.Sleep(IniIoRetryDelay);
				}
			}

			_log.WriteError("Failed to read {0} after {1} attempt(s).", null, nameof(TryReadIniWithRetry), path, IniIoMaxAttempts);
			
			return false;
		}

		/// <summary>
		/// Same retry rule as reading: the fifth failed attempt rethrows rather than returning
		/// false.
		/// </summary>
		private bool TryWriteIniWithRetry(string path, string text, Encoding encoding)
		{
			for (int attempt = 1; attempt <= IniIoMaxAttempts; attempt++)
			{
				try
				{
					_fileSystem.WriteAllText(path, text, encoding);
					_log.WriteDebug("Wrote {0} ({1} chars, encoding={2}, attempt {3}/{4}).",
						null, nameof(TryWriteIniWithRetry), path, text.Length, encoding.WebName, attempt, IniIoMaxAttempts);
					return true;
				}
				catch (IOException ex) when (attempt < IniIoMaxAttempts)
				{
					_log.WriteDebug("Transient I/O error writing {0} on attempt {1}/{2}: {3}. Retrying in {4}ms...",
						null, nameof(TryWriteIniWithRetry), path, attempt, IniIoMaxAttempts, ex.Message, IniIoRetryDelay.TotalMilliseconds);
					_delayer.Sleep(IniIoRetryDelay);
				}
				catch (UnauthorizedAccessException ex) when (attempt < IniIoMaxAttempts)
				{
					_log.WriteDebug("Access denied writing {0} on attempt {1}/{2}: {3}. Retrying in {4}ms...",
						null, nameof(TryWriteIniWithRetry), path, attempt, IniIoMaxAttempts, ex.Message, IniIoRetryDelay.TotalMilliseconds);
					_delayer.Sleep(IniIoRetryDelay);
				}
			}

			_log.WriteError("Failed to write {0} after {1} attempt(s).", null, nameof(TryWriteIniWithRetry), path, IniIoMaxAttempts);
			return false;
		}

		/// <summary>
		/// Waits until the file's size and last-write-time remain constant for at least <paramref name="quietPeriod"/>, or until <paramref name="timeout"/> elapses.
		/// </summary>
		private bool WaitForFileQuiet(string path, TimeSpan quietPeriod, TimeSpan timeout)
		{
			// One deadline for the whole wait; with the 10 s timeout and 200 ms polls, at most
			// about 50 samples are taken.
			var overallDeadline = _clock.UtcNow + timeout;

			DateTime? lastObservedTimestamp = null;
			long      lastObservedSize      = -1;
			var       quietSince            = _clock.UtcNow;

			while (_clock.UtcNow < overallDeadline)
			{
				if (!_fileSystem.FileExists(path))
					return true; // nothing to settle yet

				DateTime timestamp; long size;
				try
				{
					(timestamp, size) = _fileSystem.GetFileState(path);
				}
				catch (IOException)
				{
					// file is mid-creation; restart the quiet clock.
					lastObservedTimestamp = null;
					// Clearing the timestamp forces the next good sample to restart the quiet
					// period.
					_delayer.Sleep(TimeSpan.FromMilliseconds(200));
					continue;
				}

				// Stability needs two matching samples in a row; the first sample after any change
				// only resets quietSince, so 800 ms of quiet takes at least five polls.
				if (lastObservedTimestamp != null && timestamp == lastObservedTimestamp && size == lastObservedSize)
				{
					if (_clock.UtcNow - quietSince >= quietPeriod)
					{
						_log.WriteDebug("File {0} stable (size={1}, lastWriteUtc={2:o}) for {3}ms; treating as settled.",
							null, nameof(WaitForFileQuiet), path, size, timestamp, quietPeriod.TotalMilliseconds);
						return true;
					}
				}
				else
				{
					lastObservedTimestamp = timestamp;
					lastObservedSize      = size;
					quietSince            = _clock.UtcNow;
				}

				_delayer.Sleep(TimeSpan.FromMilliseconds(200));
			}

			_log.WriteWarning("File {0} did not settle within {1}s; continuing with retry logic.", null, nameof(WaitForFileQuiet), path, timeout.TotalSeconds);
			return false;
		}

		private void WarnIfIniLooksCorrupted(string path, string text)
		{
			int suspicious = IniLineParser.CountSuspiciousChars(text);
			if (suspicious > 0)
			{
				_log.WriteWarning(
					"INI file {0} contains {1} suspicious control/replacement character(s) after decoding; review recommended.",
					null, nameof(WarnIfIniLooksCorrupted), path, suspicious);
			}
		}
	}
}
