/*
 * Outcome of an artifact integrity check, carrying the computed SHA-256 and publisher subject.
 * Verified needs both values. Fail leaves them optional, so a partial result can report whatever
 * was computed before the check failed.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record ArtifactIntegrityResult(
    ArtifactIntegrityStatus Status,
    string Code,
    string Reason,
    string? ComputedSha256,
    string? PublisherSubject)
{
    public bool Success => Status == ArtifactIntegrityStatus.Verified;

    /// <summary>
    /// Unlike the other result types, success here takes its code and reason from the caller
    /// instead of using fixed strings.
    /// </summary>
    public static ArtifactIntegrityResult Verified(
        string code, string reason, string computedSha256, string publisherSubject) =>
        new(ArtifactIntegrityStatus.Verified, code, reason, computedSha256, publisherSubject);

    public static ArtifactIntegrityResult Fail(
        string code, string reason, string? computedSha256 = null, string? publisherSubject = null) =>
        new(ArtifactIntegrityStatus.Failed, code, reason, computedSha256, publisherSubject);
}
