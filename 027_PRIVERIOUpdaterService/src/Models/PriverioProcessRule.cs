namespace PRIVERIO.Updater.Service.Models
{
    /*
     * PriverioProcessRule.cs
     * Value object used by PRIVERIO activity detection.
     */
    /// <summary>
    /// Rule used to decide whether a running process belongs to PRIVERIO.
    /// </summary>
    /// <param name="RuleName">Stable human-readable rule name.</param>
    /// <param name="ExecutablePathPrefix">
    /// Normalized executable path prefix that must match for an image-name process.
    /// </param>
    public sealed record PriverioProcessRule(
        string RuleName,
        string ExecutablePathPrefix);
}
