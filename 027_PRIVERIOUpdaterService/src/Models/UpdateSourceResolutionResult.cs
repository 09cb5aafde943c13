/*
 * Holds the result of resolving an update source. Ok carries the effective policy and the source
 * path, and Fail carries only a code and a reason.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record UpdateSourceResolutionResult(
    bool Success,
    EffectiveUpdaterPolicy Policy,
    string SourcePath,
    string Code,
    string Reason)
{
    public static UpdateSourceResolutionResult Ok(
        EffectiveUpdaterPolicy policy,
        string sourcePath,
        string code,
        string reason)
    {
        return new UpdateSourceResolutionResult(true, policy, sourcePath, code, reason);
    }

    public static UpdateSourceResolutionResult Fail(string code, string reason)
    {
        // On failure Policy is null and SourcePath is the literal "none", so check Success before
        // using Policy.
        return new UpdateSourceResolutionResult(false, null, "none", code, reason);
    }
}
