/*
 * Writes a small sync-client INI file with lines for three library scopes, runs
 * IniScopeCleaner.RemoveLibraryScopes for one excluded team site, and compares raw bytes
 * afterwards. In delete mode only the team site's lines may go, and the byte-order mark, encoding
 * and line endings must stay as they were. In read-only mode neither the bytes nor the last-write
 * time may change. Each test instance gets its own file, which Dispose deletes.
 */
using System.Text;
using ODSyncRemover.Infrastructure;
using ODSyncRemover.Models;
using ODSyncRemover.Services;
using WELTERIA.PRIVERIO.Logger;

namespace ODSyncRemover.Tests;

/// <summary>
/// Runs the cleaner over the real file system adapter, clock and delayer. The adapter takes
/// Windows paths and refuses '/', so the INI file is a bare file name in the working directory.
/// </summary>
public sealed class IniScopeCleanerTests : IDisposable
{
    /// <summary>
    /// The site's scope id with its '+1' sequence suffix, as it appears in the third field of the
    /// first TeamLines entry.
    /// </summary>
    private const string TeamScope = "4f5a0c5d4b1e4f3a9c2e7d6b5a4c3b2a+1";

    /// <summary>
    /// Lines that must survive: the cid line and two libraryScope lines for other scopes, in their
    /// original order.
    /// </summary>
    private static readonly string[] KeptLines =
    [
        "cid = 0a1b2c3d-0000-4000-8000-000000000001",
        """libraryScope = 0 0 0123456789abcdef0123456789abcdef+1 1 "OneDrive - Contoso" "https://contoso-my.sharepoint.test/personal/me" "C:\Users\me\OneDrive - Contoso" """,
        """libraryScope = 2 0 fedcba9876543210fedcba9876543210+1 5 "Other - Documents" "https://contoso.sharepoint.test/sites/other" "C:\Users\me\Contoso\Other - Documents" """,
    ];

    private static readonly string[] TeamLines =
    [
        """libraryScope = 1 0 4f5a0c5d4b1e4f3a9c2e7d6b5a4c3b2a+1 5 "Team - Documents" "https://contoso.sharepoint.test/sites/team" "C:\Users\me\Contoso\Team - Documents" """,
        // The same scope under another sequence number goes too.
        """libraryFolder = 1 1 4f5a0c5d4b1e4f3a9c2e7d6b5a4c3b2a+2 1612345678 "C:\Users\me\Contoso\Team - Reports" """,
    ];

    /// <summary>
    /// The GUID in the name keeps test instances running in parallel from sharing one file.
    /// </summary>
    private readonly string _iniName = $"ods-{Guid.NewGuid():N}.ini";
    private readonly Log _log = new();

    public void Dispose()
    {
        File.Delete(_iniName);
        _log.Dispose();
    }

    [Theory]
    [InlineData("utf-16", "\r\n")]
    [InlineData("utf-8", "\n")]
    public void RemoveLibraryScopes_DropsTheSiteLinesAndKeepsEncodingAndLineEndings(string encodingName, string lineEnding)
    {
        // Encoding.Unicode is UTF-16 little-endian with a BOM preamble; UTF8Encoding(false) has an
        // empty preamble, so the UTF-8 case is written without a BOM.
        Encoding encoding = encodingName == "utf-16" ? Encoding.Unicode : new UTF8Encoding(false);
        // The team lines sit between kept lines, so removal happens mid-file; the trailing empty
        // string gives the text a final line ending.
        string[] lines = [KeptLines[0], KeptLines[1], TeamLines[0], TeamLines[1], KeptLines[2], ""];
        WriteIni(encoding, string.Join(lineEnding, lines));

        Assert.True(CreateCleaner().RemoveLibraryScopes(_iniName, [TeamSite()], doDelete: true));

        // Expected bytes use the same preamble and line ending without the two team lines. For
        // UTF-8 that is the three kept lines joined by '\n', plus a trailing '\n'.
        var expected = encoding.GetPreamble().Concat(encoding.GetBytes(string.Join(lineEnding, KeptLines.Append("")))).ToArray();
        Assert.Equal(expected, File.ReadAllBytes(_iniName));
    }

    [Fact]
    public void RemoveLibraryScopes_InReadOnlyModeLeavesTheFileAlone()
    {
        WriteIni(Encoding.Unicode, string.Join("\r\n", KeptLines.Concat(TeamLines).Append("")));
        var before = File.ReadAllBytes(_iniName);
        // The write time is captured too, so even a rewrite with identical content would fail the
        // test.
        var writtenAt = File.GetLastWriteTimeUtc(_iniName);

        Assert.True(CreateCleaner().RemoveLibraryScopes(_iniName, [TeamSite()], doDelete: false));

        Assert.Equal(before, File.ReadAllBytes(_iniName));
        Assert.Equal(writtenAt, File.GetLastWriteTimeUtc(_iniName));
    }

    private IniScopeCleaner CreateCleaner() => new(new FileSystemAdapter(), new SystemClock(), new Delayer(), _log);

    /// <summary>
    /// Only WebUrl and ScopeIdSeq are set; every other ExcludedSiteInfo member keeps its default.
    /// </summary>
    private static ExcludedSiteInfo TeamSite() => new() { WebUrl = "https://contoso.sharepoint.test/sites/team", ScopeIdSeq = TeamScope };

    /// <summary>
    /// File.WriteAllBytes adds no preamble of its own, so the BOM is prepended here by hand.
    /// </summary>
    private void WriteIni(Encoding encoding, string text)
        => File.WriteAllBytes(_iniName, encoding.GetPreamble().Concat(encoding.GetBytes(text)).ToArray());
}
