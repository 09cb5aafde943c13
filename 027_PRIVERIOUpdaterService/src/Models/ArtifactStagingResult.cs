namespace PRIVERIO.Updater.Service.Models
{
    /*
     * ArtifactStagingResult.cs
     * Value object describing whether a verified update artifact was staged.
     */
    /// <summary>
    /// Immutable outcome for one update artifact staging operation.
    /// </summary>
    /// <param name="Status">Whether the artifact was staged or rejected.</param>
    /// <param name="Code">Stable machine-readable result code.</param>
    /// <param name="Reason">Human-readable result reason.</param>
    /// <param name="StagingDirectory">Directory used for staging, when available.</param>
    /// <param name="ArtifactPath">Staged artifact path when staging succeeded.</param>
    /// <param name="ArtifactSha256">Verified artifact SHA256 when staging succeeded.</param>
    public sealed record ArtifactStagingResult(
        ArtifactStagingStatus Status,
        string Code,
        string Reason,
        string? StagingDirectory,
        string? ArtifactPath,
        string? ArtifactSha256)
    {
        /// <summary>Gets whether staging completed successfully.</summary>
        public bool Success => Status == ArtifactStagingStatus.Staged;

        /// <summary>Creates a successful staging result.</summary>
        public static ArtifactStagingResult Staged(string code, string reason, string stagingDirectory, string artifactPath, string artifactSha256) =>
            new(ArtifactStagingStatus.Staged, code, reason, stagingDirectory, artifactPath, artifactSha256);

        /// <summary>Creates a failed staging result.</summary>
        public static ArtifactStagingResult Fail(string code, string reason, string? stagingDirectory, string? artifactPath = null, string? artifactSha256 = null) =>
            new(ArtifactStagingStatus.Failed, code, reason, stagingDirectory, artifactPath, artifactSha256);
    }
}
