/*
 * Read-only bundle of the file lists found for a support package, one list per artifact kind, set
 * once through init-only properties. A default instance holds null for every list.
 */
using System.IO;

namespace PRIVERIO.Client.WPF.Services.Models;

public readonly struct ArtifactCollectionResult
{
    public IReadOnlyList<FileInfo> PriverioDumpFiles { get; init; }
    public IReadOnlyList<FileInfo> ThirdPartyDumpFiles { get; init; }
    public IReadOnlyList<FileInfo> ContentCacheFiles { get; init; }
    public IReadOnlyList<FileInfo> SharedCacheFiles { get; init; }
    public IReadOnlyList<FileInfo> RuntimeLogFiles { get; init; }
    public IReadOnlyList<FileInfo> SharedLogFiles { get; init; }
    public IReadOnlyList<FileInfo> DatabaseFiles { get; init; }
}
