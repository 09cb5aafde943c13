/*
 * Outcome of an Authenticode signature check. Success is true only for the Valid status, which
 * always carries a publisher subject. Invalid results carry the publisher subject only when the
 * caller supplies one.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record ArtifactSignatureResult(
    ArtifactSignatureStatus Status,
    string Code,
    string Reason,
    string? PublisherSubject)
{
    public bool Success => Status == ArtifactSignatureStatus.Valid;

    public static ArtifactSignatureResult Valid(string publisherSubject) =>
        new(ArtifactSignatureStatus.Valid, "artifact-signature-valid",
            "Authenticode signature is valid.", publisherSubject);

    public static ArtifactSignatureResult Invalid(string code, string reason, string? publisherSubject = null) =>
        new(ArtifactSignatureStatus.Invalid, code, reason, publisherSubject);
}
