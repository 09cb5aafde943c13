/*
 * Checks a downloaded artifact in a fixed order: the path, then file existence, the expected hash
 * format, the computed SHA-256, the Authenticode signature and finally the publisher. The first
 * failing step decides the returned code. An optional expected hash is normalised first. When no
 * hash is given, the checksum comparison is skipped and success is reported as signature-only. The
 * computed hash goes into every result produced after hashing, so callers can log it even when a
 * later step fails.
 */
using System.Security.Cryptography;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;
using PRIVERIO.Updater.Service.Security;

namespace PRIVERIO.Updater.Service.Services;

public sealed class ArtifactIntegrityVerifier : IArtifactIntegrityVerifier
{
    private readonly IAuthenticodeSignatureVerifier _authenticodeSignatureVerifier;

    public ArtifactIntegrityVerifier(IAuthenticodeSignatureVerifier authenticodeSignatureVerifier)
    {
        _authenticodeSignatureVerifier = authenticodeSignatureVerifier;
    }

    /// <summary>
    /// Returns on the first failed step, so a malformed hash is reported before any file content is
    /// read.
    /// </summary>
    public ArtifactIntegrityResult Verify(string filePath, string? expectedSha256)
    {
        if (string.IsNullOrWhiteSpace(filePath))
        {
            return ArtifactIntegrityResult.Fail(
                "artifact-integrity-path-missing",
                "Artifact path is missing.");
        }

        if (!File.Exists(filePath))
        {
            return ArtifactIntegrityResult.Fail(
                "artifact-integrity-file-missing",
                $"Artifact '{filePath}' does not exist.");
        }

        if (!TryNormalizeExpectedHash(expectedSha256, out var normalizedExpectedHash, out var normalizationError))
        {
            return ArtifactIntegrityResult.Fail(
                "artifact-checksum-format-invalid",
                normalizationError!);
        }

        // ComputeSha256 uses a Verified result only to carry the hash; it is not a full
        // verification.
        var checksumResult = ComputeSha256(filePath);
        if (!checksumResult.Success || checksumResult.ComputedSha256 is null)
        {
            return checksumResult;
        }

        var computedHash = checksumResult.ComputedSha256;
        // With no expected hash given, any computed value passes this check. The comparison also
        // ignores case, although both sides are lowercase by this point.
        if (!string.IsNullOrEmpty(normalizedExpectedHash) &&
            !string.Equals(computedHash, normalizedExpectedHash, StringComparison.OrdinalIgnoreCase))
        {
            return ArtifactIntegrityResult.Fail(
                "artifact-checksum-mismatch",
                $"Computed SHA-256 '{computedHash}' does not match expected '{normalizedExpectedHash}'.",
                computedHash);
        }

        // The signature is checked even when the checksum matched; both checks must pass.
        var signatureResult = _authenticodeSignatureVerifier.Verify(filePath);
        if (!signatureResult.Success)
        {
            return ArtifactIntegrityResult.Fail(
                "artifact-signature-invalid",
                $"{signatureResult.Code}: {signatureResult.Reason}",
                computedHash,
                signatureResult.PublisherSubject);
        }

        // A missing subject becomes an empty string before the publisher policy check, so the
        // message and the result never carry null.
        var publisher = signatureResult.PublisherSubject ?? string.Empty;
        if (!TrustedPublisherPolicy.IsTrustedSubject(publisher))
        {
            return ArtifactIntegrityResult.Fail(
                "artifact-publisher-not-allowed",
                $"Publisher '{publisher}' is not trusted.",
                computedHash,
                publisher);
        }

        // The success code tells callers whether a checksum was actually compared or only the
        // signature was.
        var checksumValidated = !string.IsNullOrEmpty(normalizedExpectedHash);
        return ArtifactIntegrityResult.Verified(
            checksumValidated ? "artifact-integrity-verified" : "artifact-integrity-verified-signature-only",
            checksumValidated
                ? "Artifact checksum, signature, and publisher were verified."
                : "Artifact signature and publisher were verified; checksum was not provided.",
            computedSha256: computedHash,
            publisherSubject: publisher);
    }

    /// <summary>
    /// Reads the whole file and returns its hash as 64 lowercase hex characters; access and I/O
    /// errors become Fail results without a hash.
    /// </summary>
    private static ArtifactIntegrityResult ComputeSha256(string filePath)
    {
        try
        {
            using var fileStream = File.OpenRead(filePath);
            var hashBytes = SHA256.HashData(fileStream);
            var hash = Convert.ToHexString(hashBytes).ToLowerInvariant();
            return ArtifactIntegrityResult.Verified(
                "artifact-checksum-computed",
                "Artifact SHA-256 computed.",
                computedSha256: hash,
                publisherSubject: string.Empty);
        }
        catch (UnauthorizedAccessException exception)
        {
            return ArtifactIntegrityResult.Fail(
                "artifact-checksum-access-denied",
                $"Unable to access artifact for checksum verification: {exception.Message}");
        }
        catch (IOException exception)
        {
            return ArtifactIntegrityResult.Fail(
                "artifact-checksum-io-failure",
                $"I/O failure while computing checksum: {exception.Message}");
        }
    }

    /// <summary>
    /// Trims and lowercases the expected hash, so " ABCD…" (64 hex characters) becomes "abcd…".
    /// Wrong length or a non-hex character fails with an error message.
    /// </summary>
    private static bool TryNormalizeExpectedHash(
        string? expectedSha256,
        out string? normalized,
        out string? error)
    {
        normalized = null;
        error = null;

        // A null, empty or blank value is valid and means no checksum; normalized stays null, and
        // that null tells Verify to skip the comparison.
        if (string.IsNullOrWhiteSpace(expectedSha256))
        {
            return true;
        }

        var candidate = expectedSha256.Trim();
        // Uri.IsHexDigit accepts 0–9, a–f and A–F, so mixed case passes here and is lowercased
        // below.
        if (candidate.Length != 64 || !candidate.All(Uri.IsHexDigit))
        {
            error = $"Expected SHA-256 '{expectedSha256}' must be a 64-character hexadecimal string.";
            return false;
        }

        normalized = candidate.ToLowerInvariant();
        return true;
    }
}
